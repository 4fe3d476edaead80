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
    // Kinds the snap-in sets for a predefined method: the chosen parameter stays a parameter of the
    // new method (passed through), the others are filled in; InvocationInfo stores every kind but
    // Normal as Const.
    ParameterAccess = Normal,
    CustomData = Normal,
    ByKeyValue = Normal,
    Custom,
    EventData,
    ByFilterFreeValue,
    DependsOnPreviousEntries
  }
}
