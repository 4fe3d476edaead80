namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Distinguishes a normal invocation from a constant one.
  /// </summary>
  public enum InvocationType
  {
    Normal,
    Const,
    Passthru = Normal,
    Parameterized = Normal,
    LiteralBased = Const,
    Constant = Const,
    // Kinds the snap-in sets; InvocationInfo stores every kind but Normal as Const.
    Custom,
    ParameterAccess,
    EventData,
    CustomData,
    ByFilterFreeValue,
    ByKeyValue,
    DependsOnPreviousEntries
  }
}
