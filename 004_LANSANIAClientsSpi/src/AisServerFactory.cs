using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using LANSANIA.Clients.Spi.Helpers;
using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Clients.Spi.Resources;

namespace LANSANIA.Clients.Spi
{
  /// <summary>
  /// This class provides methods to create instances of <see cref="IAisServer"/>.
  /// In the first step an instance &#40;serving the <see cref="LANSANIA.Clients.Spi"/> namespace&#41; of this class should be
  /// created. This instance can be used to query an unlimited number of instances of functionality providers.
  /// </summary>
  /// <includefilter><file path="doc/classes.xml" path2="LANSANIA.Clients.Spi.AisServerFactory"/></includefilter>
  public sealed class AisServerFactory
  {
    #region constructor

    /// <summary>
    /// Only static members are used; the private constructor keeps callers from creating an
    /// instance.
    /// </summary>
    private AisServerFactory() {}

    #endregion

    /// <summary>
    /// Gets a new instance of <see cref="IAisServer"/> according to a given installation directory.
    /// </summary>
    /// <param name="installPath">
    /// This should be the <b>directory of installation</b> of the client you want to use (the directory with sub folder 'bin').
    /// If no path is specified, LANSANIA.Clients.dll beside the calling assembly is used, else the path registered in the windows registry.
    /// </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IAisServer CreateInstanceFromInstallPath(string installPath)
    {
      // A null or empty install path leaves serverPath null so the registry path is used instead.
      string serverPath = null;
      if (installPath != null && !string.Empty.Equals(installPath))
      {
        // The relative client path is appended, so "C:\Ais" becomes "C:\Ais\bin\LANSANIA.Clients.dll".
        serverPath = Path.Combine(installPath, Constants.DefaultClientsPath);
      }

      return DoCreateInstance(serverPath, Assembly.GetCallingAssembly());
    }


    /// <summary>
    /// Gets a new instance of <see cref="IAisServer"/> according to a given binary directory.
    /// </summary>
    /// <param name="binaryPath">
    /// The <b>directory of LANSANIA.Clients.dll</b> you want to use.
    /// If no path is specified, LANSANIA.Clients.dll beside the calling assembly is used, else the path registered in the windows registry.
    /// </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IAisServer CreateInstanceFromBinPath(string binaryPath)
    {
      // A null or empty folder leaves serverPath null, which falls back to the registry path.
      string serverPath = null;
      if (binaryPath != null && !string.Empty.Equals(binaryPath))
      {
        // Only the file name is appended here, so "C:\Ais\bin" becomes
        // "C:\Ais\bin\LANSANIA.Clients.dll".
        serverPath = Path.Combine(binaryPath, Constants.DefaultClientsFile);
      }

      return DoCreateInstance(serverPath, Assembly.GetCallingAssembly());
    }


    /// <summary>
    /// Gets a new instance of <see cref="IAisServer"/> according to a given assembly file.
    /// If no path is specified, LANSANIA.Clients.dll beside the calling assembly is used, else the path registered in the windows registry.
    /// </summary>
    /// <param name="assemblyFilePath">Typically this is now the directory of installation of the Client you want to use (the directory with sub folder bin).</param>
    [Obsolete("Use 'CreateInstanceFromInstallPath' instead.")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IAisServer CreateInstance(string assemblyFilePath)
    {
      // The argument is passed on unchanged and must name the assembly file itself; an install
      // folder is not expanded here.
      return DoCreateInstance(assemblyFilePath, Assembly.GetCallingAssembly());
    }


    /// <summary>
    /// Loads the client assembly, reads its single ServiceProviderAttribute and creates the class
    /// it names. Installation errors pass through unchanged; every other failure becomes an
    /// AisInvalidAssemblyException.
    /// </summary>
    private static IAisServer DoCreateInstance(string assemblyFilePath, Assembly callingAssembly)
    {
      if (assemblyFilePath == null || assemblyFilePath.Length == 0)
      {
        // Without a path the client assembly is first looked for beside the calling assembly.
        assemblyFilePath = Path.Combine(Path.GetDirectoryName(callingAssembly.Location), Constants.DefaultClientsFile);
        if (! File.Exists(assemblyFilePath))
        {
          // The registry lookup throws AisInstallationException when no usable path is registered,
          // so execution never continues with an empty path.
          assemblyFilePath = RegistryHelper.GetDefaultAssemblyFilePathByRegistry();
        }
      }

      IAisServer iAisServer;

      // appendBasePath (after)
      string assemblyDirectory = Path.GetDirectoryName(assemblyFilePath);
      // The assembly's folder must be a probe path before loading starts, so its dependencies
      // resolve from the same folder.
      AssemblyLoader.AppendBasePath(assemblyDirectory);

      // Removing the handler before adding it keeps exactly one subscription when this method runs
      // more than once.
      AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(AssemblyLoader.ResolveHandler);
      AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyLoader.ResolveHandler);
      // The same remove-then-add keeps one load handler, so each loaded assembly is recorded once
      // per event.
      AppDomain.CurrentDomain.AssemblyLoad -= new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
      AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
    
      // Assembly load.
      System.Reflection.Assembly asm;
      try
      {
        // Load may itself throw AisInstallationException for a missing or forbidden file; the
        // catch below still wraps that as a format error.
        asm = AssemblyLoader.Load(assemblyFilePath);
      }
      catch (Exception inner)
      {
        throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_AssemblyFormatNotCorrect.GetString(assemblyFilePath), inner);
      }

      // Attribute check.
      ServiceProviderAttribute[] spAttr = (ServiceProviderAttribute[])asm.GetCustomAttributes(typeof(ServiceProviderAttribute), false);
      // Exactly one attribute is required; having none or several names no single entry class.
      if (spAttr == null || spAttr.Length != 1)
      {
        throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_ServiceProviderAttributeNotExisting.GetString(assemblyFilePath));
      }
      string className = spAttr[0].ClassName;

      // Create instance.
      try
      {
        // The class name is looked up case-sensitively, and a missing class yields null rather
        // than an exception.
        object instance = asm.CreateInstance(className, false);
        iAisServer = instance as IAisServer;
      }
      catch (System.Reflection.TargetInvocationException  x)
      {
        // A constructor exception arrives wrapped in TargetInvocationException; the inner
        // exception holds the real cause.
        if (x.InnerException != null)
        {
          if (x.InnerException is AisInstallationException)
          {
            // An installation problem raised by the entry class reaches the caller unwrapped.
            throw x.InnerException;
          }
          else
          {
            throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_InstanceCreatingError.GetString(assemblyFilePath, className), x.InnerException);
          }
        }
        else
        {
          throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_InstanceCreatingError.GetString(assemblyFilePath, className), x);
        }
      }
      catch (AisInstallationException)
      {
        // Rethrown as is so this error type stays distinct from an invalid-assembly error.
        throw;
      }
      catch (Exception x)
      {
        throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_AssemblyFormatNotCorrect.GetString(assemblyFilePath), x);
      }

      // Null covers both a class that is not found and a class that does not implement IAisServer.
      if (iAisServer == null)
      {
        throw new AisInvalidAssemblyException(Resource_AisInvalidAssemblyException_InstanceCreatingError.GetString(assemblyFilePath, className));
      }

      return iAisServer;
    }

  }
}
