/*
 * Holds the fixed names used to locate the client assembly: its file name, its relative path under
 * an install directory, the registry value that stores that directory, and a strong-name public
 * key string.
 */
namespace LANSANIA.Clients.Spi
{
  internal class Constants
  {
    internal const string StrongNamePublicKey = "002400000480000094000000060200000024000052534131000400000100010003811D1F29F2DABD12209F8EAD7F49854A4F2CD6971C9158F970D570EF474580426D021886D975D234A3D7D784421D0AD834C0C8EF35E52D687978DD7BF94761B66D6F884626768865624DD1219C5725F6014788AAF1244A73CEF255BD0C1C5729F749B09E008FE2D592CCA4D1E5D947299BA9794E7093BF02FDC9073FCD72CD";

    internal const string DefaultRegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Sage Technology\Integration Services\Path";

    internal const string DefaultClientsFile = "LANSANIA.Clients.dll";
    /// <summary>
    /// Built with the platform separator, so on Windows this is the "bin" folder plus the file
    /// name; both the factory and the registry lookup append it to an install directory.
    /// </summary>
    internal static readonly string DefaultClientsPath = System.IO.Path.Combine("bin", DefaultClientsFile);

    private Constants() {}
  }
}
