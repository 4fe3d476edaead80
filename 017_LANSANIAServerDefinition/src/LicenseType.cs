/*
 * License kinds; Full is 0 and so it is the default value.
 */
namespace LANSANIA.Server.Definition
{
  public enum LicenseType
  {
    Full,
    Developer,
    Runtime
  }
}
