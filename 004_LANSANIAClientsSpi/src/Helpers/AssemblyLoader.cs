/*
 * Loads assemblies from files and resolves their dependencies from a list of directories, keeping
 * process-wide caches so that each full assembly name is searched on disk at most once. Callers
 * register directories with AppendBasePath and hook ResolveHandler and LoadHandler to the
 * application domain's events before calling Load or LoadWithReferences, as the factory does. Load
 * and LoadWithReferences ask the cache first, then load by name and fall back to the exact file.
 * The handlers feed every file-based, non-GAC assembly into the resolved cache, and failed
 * searches go to a second cache. All state is static and shared by every caller in the process.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Globalization;

using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Clients.Spi.Resources;

// The server (015) loads its component assemblies with this same class.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LANSANIA.Server")]
// The admin snap-in (013) shares it too.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LANSANIA.MMC.SnapIn.Configuration")]

namespace LANSANIA.Clients.Spi.Helpers
{
  internal class AssemblyLoader
  {
    #region fields

    /// <summary>
    /// Maps a full name string, exactly as the assembly reports it, to the loaded Assembly; keys
    /// compare case-sensitively, and GAC assemblies are never added.
    /// </summary>
    private static Hashtable resolvedAssemblies = new Hashtable();
    /// <summary>
    /// Full names whose search failed; ResolveHandler returns null for these without touching the
    /// disk. Entries are never removed, so a matching file placed later in a listed directory is
    /// not picked up for that name in this process.
    /// </summary>
    private static Hashtable unresolvedAssemblies = new Hashtable();

    /// <summary>
    /// Directories searched by ResolveHandler in the order they were appended; while empty, the
    /// application domain's base directory is searched instead.
    /// </summary>
    private static ArrayList basePaths = new ArrayList();

    #endregion

    #region constructor

    private AssemblyLoader() {}

    #endregion

    #region functions

    /// <summary>
    /// Adds a directory only if it exists now and is not yet listed; the check is an exact string
    /// match, so "C:\Ais\bin" and "C:\ais\bin\" would both be kept.
    /// </summary>
    internal static void AppendBasePath(string path)
    {
      if (System.IO.Directory.Exists(path) && ! basePaths.Contains(path))
      {
        basePaths.Add(path);
      }
    }


    /// <summary>
    /// Returns the cached assembly when one with the same full name is known; otherwise loads by
    /// name, which lets the runtime's probing and the AssemblyResolve event find it, and only on
    /// FileNotFoundException loads the exact file. A missing or denied file surfaces as
    /// AisInstallationException from GetAssemblyName; other load errors propagate unchanged.
    /// </summary>
    internal static Assembly Load(string assemblyFilePath)
    {
      Assembly assembly;

      // Reads the identity from the file's metadata without loading it, so the cache can be
      // checked before anything is loaded.
      AssemblyName assemblyName = GetAssemblyName(assemblyFilePath);
      ParsedAssemblyName parsedAssemblyName = new ParsedAssemblyName(assemblyName.FullName);

      if (IsAssemblyAlreadyResolved(parsedAssemblyName))
      {
        assembly = GetResolvedAssembly(parsedAssemblyName);
        return assembly;
      }

      try
      {
        assembly = Assembly.Load(assemblyName);
      }
      catch (FileNotFoundException)
      {
        assembly = null;
      }
      if (assembly == null)
      {
        // LoadFile binds to this exact path, so the file named by the caller is used even when no
        // probing directory holds it.
        assembly = Assembly.LoadFile(assemblyFilePath);
      }

      if (assembly != null)
      {
        AddResolvedAssembly(assembly);
      }
      else
      {
        AddUnresolvedAssemblyName(parsedAssemblyName);
      }

      return assembly;
    }


    /// <summary>
    /// Like Load, but then walks the assembly's references and recursively loads each one whose
    /// full name is not cached and whose simple name plus ".dll" exists in the same directory as
    /// the given file. For example, loading C:\x\A.dll that references B looks for C:\x\B.dll.
    /// References without such a file are skipped silently, and the references of a cached assembly
    /// are still walked.
    /// </summary>
    internal static Assembly LoadWithReferences(string assemblyFileName)
    {
      Assembly assembly;

      AssemblyName asmName = GetAssemblyName(assemblyFileName);
      ParsedAssemblyName parsedAssemblyName = new ParsedAssemblyName(asmName.FullName);

      if (IsAssemblyAlreadyResolved(parsedAssemblyName))
      {
        assembly = GetResolvedAssembly(parsedAssemblyName);
      }
      else
      {

        try
        {
          assembly = Assembly.Load(asmName);
        }
        catch (FileNotFoundException)
        {
          assembly = null;
        }
        if (assembly == null)
        {
          assembly = Assembly.LoadFile(assemblyFileName);
        }

        if (assembly == null)
        {
          AddUnresolvedAssemblyName(parsedAssemblyName);
          return null;
        }
        else
        {
          AddResolvedAssembly(assembly);
        }
      }
      // References are looked for only beside the given file, never in the base paths.
      string directory = Path.GetDirectoryName(assemblyFileName);
      foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
      {
        parsedAssemblyName = new ParsedAssemblyName(reference.FullName);
        // Each loaded assembly is cached before its own references are walked, so a reference
        // reached again, including through a cycle, is not loaded twice.
        if (! IsAssemblyAlreadyResolved(parsedAssemblyName))
        {
          string fileName = Path.Combine(directory, reference.Name + ".dll");
          if (File.Exists(fileName))
          {
            LoadWithReferences(fileName);
          }
        }
      }
      return assembly;
    }


    /// <summary>
    /// Handler for the domain's AssemblyLoad event: records each assembly loaded by any route, so
    /// later resolution requests are answered from the cache. GAC assemblies are ignored here as in
    /// AddResolvedAssembly.
    /// </summary>
    internal static void LoadHandler(object sender, AssemblyLoadEventArgs args)
    {
      Assembly loadedAssembly = args.LoadedAssembly;

      if (loadedAssembly.GlobalAssemblyCache)
      {
        return;
      }


      // Assemblies with an empty Location are skipped, and any exception while reading Location or
      // caching is swallowed so the load event never fails because of this handler.
      try
      {
        string assemblyFileName = loadedAssembly.Location;
        if (assemblyFileName.Length > 0)
        {
          AddResolvedAssembly(loadedAssembly);
        }
      }
      catch {}
    }


    /// <summary>
    /// Handler for the domain's AssemblyResolve event. Answers from the resolved cache, returns
    /// null for names already known to fail, and otherwise searches each base path combined with
    /// each relative search path entry for a file named after the requested simple name plus
    /// ".dll", taking the first whose identity is compatible with the request. The outcome, found
    /// or not, is cached.
    /// </summary>
    internal static Assembly ResolveHandler(object sender, ResolveEventArgs args)
    {
      Assembly assembly = null;
      string requestedAssemblyName = args.Name;
      // A requested name carrying any property other than Culture, Version, PublicKey or
      // PublicKeyToken makes this constructor throw ArgumentOutOfRangeException out of the
      // handler.
      ParsedAssemblyName parsedAssemblyName = new ParsedAssemblyName(requestedAssemblyName);

      if (IsAssemblyAlreadyResolved(parsedAssemblyName))
      {
        assembly = GetResolvedAssembly(parsedAssemblyName);
        return assembly;
      }

      if (IsAssemblyNotResolved(parsedAssemblyName))
      {
        return null;
      }

      string assemblyFileName = "";

      string[] files = null;

      AppDomain domain = AppDomain.CurrentDomain;
      string[] basePaths;
      if (AssemblyLoader.basePaths.Count > 0 )
      {
        // A copy of the list is searched, so directories appended meanwhile do not change this
        // search.
        basePaths = (string[])AssemblyLoader.basePaths.ToArray(typeof(string));
      }
      else
      {
        basePaths = new string[]{ domain.BaseDirectory };
      }
      string relativeSearchPath = domain.RelativeSearchPath;
      string[] searchPath;
      if (relativeSearchPath != null)
      {
        // The trailing ";" leaves an empty entry after splitting, and Path.Combine with an empty
        // entry gives the base path itself, so the base directory is searched after the relative
        // ones: "bin;lib" becomes the entries "bin", "lib" and "". A value already holding ";;"
        // yields such an empty entry on its own.
        if (relativeSearchPath.IndexOf(";;") < 0)
        {
          relativeSearchPath += ";";
        }
        searchPath = relativeSearchPath.Split(new char[]{';'});
      }
      else
      {
        // With no relative search path only the base directories themselves are searched.
        searchPath = new string[]{ "" };
      }

      bool found = false;
      foreach (string basePath in basePaths)
      {
        if (basePath.Length == 0)
        {
          continue;
        }
        foreach (string path in searchPath)
        {
          try
          {
            string directory = System.IO.Path.Combine(basePath,path);
            if (!System.IO.Directory.Exists(directory))
            {
              continue;
            }
            // Matches only the exact file name, not subfolders and not ".exe" files.
            files = System.IO.Directory.GetFiles(directory, parsedAssemblyName.Name + ".dll");
          }
          catch {}
          if (files != null && files.Length > 0)
          {
            // Only the first match in a directory is considered; if its identity cannot be read,
            // the next search entry is tried.
            assemblyFileName = files[0];
            AssemblyName resolvedAssemblyName;
            try
            {
              resolvedAssemblyName = AssemblyName.GetAssemblyName(assemblyFileName);
            }
            catch { continue; }

            ParsedAssemblyName resolvedAssemblyParsedName = new ParsedAssemblyName(resolvedAssemblyName.FullName);
            // A file with the right simple name but an incompatible culture, version or key is
            // passed over and the search goes on.
            if (IsCompatibleAssembly(parsedAssemblyName, resolvedAssemblyParsedName))
            {
              found = true;
              break;
            }
          }
        }
        if (found)
        {
          break;
        }
      }
      if (found)
      {
        assembly = Assembly.LoadFrom(assemblyFileName);
      }

      if (assembly != null)
      {
        AddResolvedAssembly(assembly);
      }
      else
      {
        AddUnresolvedAssemblyName(parsedAssemblyName);
      }

      return assembly;
    }


    /// <summary>
    /// Turns a missing file and a security denial into AisInstallationException with a resource
    /// message; other failures, such as a file that is not an assembly, propagate as thrown.
    /// </summary>
    private static AssemblyName GetAssemblyName(string assemblyFileName)
    {
      try
      {
        return AssemblyName.GetAssemblyName(assemblyFileName);
      }
      catch (System.IO.FileNotFoundException)
      {
        throw new AisInstallationException(Resource_AisInstallationException_AssemblyFileNotFound.GetString(assemblyFileName));
      }
      catch (System.Security.SecurityException)
      {
        throw new AisInstallationException(Resource_AisInstallationException_AssemblySecurity.GetString(assemblyFileName));
      }
    }


    private static bool IsAssemblyAlreadyResolved(ParsedAssemblyName parsedAssemblyName)
    {
      // Lookups use the exact full name string, so the same identity written with other casing or
      // spacing is a different key.
      return resolvedAssemblies.ContainsKey(parsedAssemblyName.FullName);
    }


    private static Assembly GetResolvedAssembly(ParsedAssemblyName parsedAssemblyName)
    {
      Assembly assembly = (Assembly)resolvedAssemblies[parsedAssemblyName.FullName];
      return assembly;
    }


    private static void AddResolvedAssembly(Assembly assembly)
    {
      ParsedAssemblyName parsedAssemblyName = new ParsedAssemblyName(assembly.FullName);
      AddResolvedAssembly(parsedAssemblyName, assembly);
    }


    private static void AddResolvedAssembly(ParsedAssemblyName parsedAssemblyName, Assembly assembly)
    {
      // GAC assemblies are never cached, so each request for one goes through the normal lookup
      // again.
      if (assembly.GlobalAssemblyCache)
      {
        return;
      }

      // Inserts lock the table and ignore a name already present, so the first assembly cached for
      // a full name wins.
      lock (resolvedAssemblies)
      {
        if (!resolvedAssemblies.ContainsKey(parsedAssemblyName.FullName))
        {
          resolvedAssemblies.Add(parsedAssemblyName.FullName, assembly);
        }
      }
    }


    private static bool IsAssemblyNotResolved(ParsedAssemblyName parsedAssemblyName)
    {
      return unresolvedAssemblies.ContainsKey(parsedAssemblyName.FullName);
    }


    private static void AddUnresolvedAssemblyName(ParsedAssemblyName parsedAssemblyName)
    {
      lock (unresolvedAssemblies)
      {
        if (!unresolvedAssemblies.ContainsKey(parsedAssemblyName.FullName))
        {
          unresolvedAssemblies.Add(parsedAssemblyName.FullName, parsedAssemblyName.FullName);
        }
      }
    }


    /// <summary>
    /// The requested name is the receiver, so its signing and key fields decide how strict the
    /// check is.
    /// </summary>
    private static bool IsCompatibleAssembly(ParsedAssemblyName requestedAssemblyName, ParsedAssemblyName resolvedAssemblyName)
    {
      return requestedAssemblyName.IsCompatible(resolvedAssemblyName);
    }

    #endregion

    #region ParsedAssemblyName

    class ParsedAssemblyName
    {
      internal ParsedAssemblyName(
        string fullName)
      {
        if (fullName == null)
        {
          throw new ArgumentNullException("fullName");
        }
        if (fullName.Length == 0)
        {
          throw new ArgumentOutOfRangeException("fullName",
            fullName, "Empty assembly names are not allowed.");
        }

        this.fullName = fullName;

        string[] a = fullName.Split(',');
        name = a[0];
        for (int i = 1; i < a.Length; i++)
        {
          string blob = a[i].Trim();

          int j = blob.IndexOf('=');
          if (j >= 0)
          {
            string K = blob.Substring(0, j);
            string V = blob.Substring(j + 1);
            // Keys match case-sensitively; a key not found in the intern pool yields null, matches
            // no case and reaches the unknown-property error below.
            switch (String.IsInterned(K))
            {
              case "Culture":
                this.culture = V;
                continue;
              case "Version":
                this.version = new Version(V);
                continue;
              case "PublicKey":
                if (EqualsIgnoreCase("null", V))
                {
                  V = null;
                }
                this.publicKey = V;
                continue;
              case "PublicKeyToken":
                if (EqualsIgnoreCase("null", V))
                {
                  V = null;
                }
                this.publicKeyToken = V;
                continue;
            }
            String message = "The assembly name has an unknown property: '{0}'";
            string msg = String.Format(message, K);
            throw new ArgumentOutOfRangeException("fullName",
              fullName, msg);
          }
          else
          {
            String message = "The assembly name has an invalid property: '{0}'";
            string msg = String.Format(message, blob);
            throw new ArgumentOutOfRangeException("fullName",
              fullName, msg);
          }
        }
      }

      // Properties

      internal string FullName
      {
        get { return fullName; }
      }

      internal string Name
      {
        get { return name; }
      }

      internal Version Version
      {
        get { return version; }
      }

      internal string Culture
      {
        get { return culture; }
      }

      internal string PublicKey
      {
        get { return publicKey; }
      }

      internal string PublicKeyToken
      {
        get { return publicKeyToken; }
      }

      /// <summary>
      /// A name counts as signed when either a public key or a key token is present.
      /// </summary>
      internal bool IsSigned()
      {
        return publicKeyToken != null || null != publicKey;
      }

      internal bool IsCompatible(ParsedAssemblyName other)
      {
        if (!EqualsIgnoreCase(this.name, other.name))
          return false;
        if (this.culture != null && other.culture != null && !EqualsIgnoreCase(this.culture, other.culture))
          return false;
        if (this.IsSigned() && this.version != null && other.version != null && !this.version.Equals(other.version))
          return false;
        if (this.publicKeyToken == null && other.publicKeyToken != null)
          return false;
        if (this.publicKeyToken != null && other.publicKeyToken == null)
          return false;
        if (this.publicKeyToken != null && other.publicKeyToken != null && !EqualsIgnoreCase(this.publicKeyToken, other.publicKeyToken))
          return false;
        if (this.publicKey == null && other.publicKey != null)
          return false;
        if (this.publicKey != null && other.publicKeyToken == null)
          return false;
        if (this.publicKey != null && other.publicKey != null && !EqualsIgnoreCase(this.publicKey, other.publicKey))
          return false;

        return true;
      }

      /// <summary>
      /// Equal when simple names match ignoring case and cultures match with a missing culture read
      /// as "neutral"; version and keys are not compared.
      /// </summary>
      public override bool Equals(object obj)
      {
        if (obj == null)
          return false;
        if (this == obj)
          return true;
        if (!base.GetType().Equals(obj.GetType()))
          return false;
        ParsedAssemblyName other = obj as ParsedAssemblyName;
        if (other == null)
          return false;
        if (!EqualsIgnoreCase(this.name, other.name))
          return false;

        string thisCulture = this.culture == null ? "neutral" : this.culture;
        string otherCulture = other.culture == null ? "neutral" : other.culture;
        if (!EqualsIgnoreCase(thisCulture, otherCulture))
          return false;

        return true;
      }

      /// <summary>
      /// Sums the hashes of the name and the culture, hashing a missing culture as "neutral" as
      /// Equals reads it.
      /// </summary>
      public override int GetHashCode()
      {
        int h = 0;
        if (name != null)
        {
          h += name.GetHashCode();
        }
        if (culture != null)
        {
          h += culture.GetHashCode();

        }
        else
        {
          h += "neutral".GetHashCode();
        }

        return h;
      }

      // strings comparison ignoring the case (and using invariant culture)

      private static bool EqualsIgnoreCase(string a, string b)
      {
        // With ignoreCase true and the invariant culture; two nulls compare equal, and null
        // differs from any string.
        return String.Compare(a, b, true,
          CultureInfo.InvariantCulture) == 0;
      }


      // Fields

      private string fullName;
      private string name;
      private Version version;
      private string culture;
      private string publicKey;
      private string publicKeyToken;
    }

    #endregion

  }
}
