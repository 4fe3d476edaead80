/*
 * Builds the client assembly path from the install directory stored in the registry, which the
 * factory uses when no path is given and no client file sits beside the calling assembly. It reads
 * the value named by a constant path, appends the relative client path, and checks only that the
 * result is a syntactically valid path. Each failure surfaces as AisInstallationException.
 */
using System;
using System.IO;
using Microsoft.Win32;

using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Clients.Spi.Resources;

namespace LANSANIA.Clients.Spi.Helpers
{
  internal class RegistryHelper
  {
    #region constructor

    private RegistryHelper() {}

    #endregion

    #region functions

    internal static string GetDefaultAssemblyFilePathByRegistry()
    {
      string assemblyFilePath;
      string registryPath = Constants.DefaultRegistryPath;

      try
      {
        // The first part picks the hive, the last names the value, and the parts between are
        // opened as nested subkeys: "HKEY_LOCAL_MACHINE\A\B\Path" means hive LocalMachine, keys A
        // then B, value Path.
        string[] registrySubKeys = registryPath.Split(new char[]{'\\'});
        RegistryKey registryKey;
        switch (registrySubKeys[0])
        {
          case "HKEY_CLASSES_ROOT":
            registryKey = Registry.ClassesRoot;
            break;
          case "HKEY_CURRENT_CONFIG":
            registryKey = Registry.CurrentConfig;
            break;
          case "HKEY_CURRENT_USER":
            registryKey = Registry.CurrentUser;
            break;
          case "HKEY_DYN_DATA":
            registryKey = Registry.DynData;
            break;
          case "HKEY_LOCAL_MACHINE":
            registryKey = Registry.LocalMachine;
            break;
          case "HKEY_PERFORMANCE_DATA":
            registryKey = Registry.PerformanceData;
            break;
          case "HKEY_USERS":
            registryKey = Registry.Users;
            break;
          default:
            throw new AisInstallationException(Resource_AisInstallationException_GetDefaultAssemblyFilePathByRegistry.GetString(registryPath));
        }
        
        for (int i = 1; i < registrySubKeys.Length - 1; i++)
        {
          // A missing subkey returns null, and the next call on it throws, which the general catch
          // below wraps with the registry path.
          registryKey = registryKey.OpenSubKey(registrySubKeys[i]);
        }


        // A value of a non-string type fails this cast and is wrapped the same way.
        assemblyFilePath = (string)registryKey.GetValue(registrySubKeys[registrySubKeys.Length - 1]);
        if (assemblyFilePath == null || assemblyFilePath.Length == 0)
        {
          throw new AisInstallationException(Resource_AisInstallationException_GetDefaultAssemblyFilePathByRegistry.GetString(registryPath));
        }
      }
      catch (AisInstallationException)
      {
        throw;
      }
      catch (Exception x)
      {
        throw new AisInstallationException(Resource_AisInstallationException_GetDefaultAssemblyFilePathByRegistry.GetString(registryPath), x);
      }


      // A trailing separator is ensured, so "C:\Ais" becomes "C:\Ais\bin\LANSANIA.Clients.dll".
      if (! assemblyFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
      {
        assemblyFilePath += Path.DirectorySeparatorChar;
      }
      assemblyFilePath += Constants.DefaultClientsPath;


      // Only syntax is checked; a file that does not exist still passes and fails later when
      // loaded.
      if (! Tools.IsPathValid(assemblyFilePath))
      {
        throw new AisInstallationException(Resource_AisInstallationException_GetDefaultAssemblyFilePathByRegistry.GetString(registryPath));
      }

      return assemblyFilePath;
    }

    #endregion

  }
}
