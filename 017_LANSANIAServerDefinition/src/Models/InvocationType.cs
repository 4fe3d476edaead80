namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Distinguishes a normal invocation from a constant one.
  /// </summary>
  public enum InvocationType
  {
    Normal,
    Const
  }
}
