namespace LANSANIA.Diagnostics.Helpers
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;

	
	
	/// <summary>
	/// Helper class providing assembly loading in addition to the default
	/// .NET functionalities to include these missing assembly directories
	/// into the application domain:
	/// <code>
	/// AppDomain.CurrentDomain.AppendPrivatePath("dir1;dir2;...");
	/// </code>
	/// For that to work you must add <see cref="AssemblyLoader.LoadHandler"/> or
	/// <see cref="AssemblyLoader.ResolveHandler"/>
	/// to an existing AppDomain through:
	/// <code>
	/// AppDomain domain = AppDomain.CurrentDomain;
	/// domain.AssemblyLoad += new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
	/// domain.AssemblyResolve += new ResolveEventHandler(AssemblyLoader.ResolveHandler);
	/// </code>
	/// This will speed up 2nd and more requests for assemblies tremendously.
	/// </summary>
	
	internal class AssemblyLoader
	{
		/// <summary>
		/// Static caches shared by the whole AppDomain. Hashtable allows several readers but only
		/// one writer at a time, so writers lock on resolvedAssembliesByFileName.
		/// </summary>
		private static Hashtable resolvedAssembliesByFullName = new Hashtable();
		/// <summary>
		/// Entries are never removed, so the caches grow with every loaded assembly.
		/// </summary>
		private static Hashtable resolvedAssembliesByFileName = new Hashtable();


		
		#region constructors

		/// <summary>
		/// Initializes the <see cref="AssemblyLoader"/>.
		/// <remarks>
		/// Do not use this constructor. All necessary things are done in the same assembly.
		/// </remarks>
		/// </summary>

		AssemblyLoader()
		{
		}
		#endregion




		#region methods
		

		/// <summary>
		/// Loads the given assemblyFile and caches it for future use.
		/// </summary>
		/// <param name="assemblyFileName">The file path of an assembly (may be relative or null to mscorlib).</param>
		/// <returns>Loaded assembly instance or cached version.</returns>
		
		public static Assembly LoadFrom(string assemblyFileName)
		{
			// check cache
			if (resolvedAssembliesByFileName.ContainsKey(assemblyFileName))
				return (Assembly)resolvedAssembliesByFileName[assemblyFileName];
			
			// load assembly
			Assembly assembly = Assembly.LoadFrom(assemblyFileName);

			// get full name
			string fullName = assembly.FullName;
			
			// cache results
			lock (resolvedAssembliesByFileName)
			{
				if (!resolvedAssembliesByFileName.ContainsKey(assemblyFileName))
					resolvedAssembliesByFileName.Add(assemblyFileName, assembly);
				// Both maps are filled so that later lookups by file path or by full name both hit the
				// cache.
				if (!resolvedAssembliesByFullName.ContainsKey(fullName))
					resolvedAssembliesByFullName.Add(fullName, assembly);
			}

			return assembly;
		}


		/// <summary>
		/// A handler that should be added to the <see cref="AppDomain.AssemblyLoad"/> event. Be careful
		/// not to leak memory. The Name given through the <see cref="ResolveEventArgs"/> should match the full name with a
		/// delimiter char ','.
		/// </summary>
		/// <param name="sender">Sender may be the <see cref="AppDomain"/> </param>
		/// <param name="args">Contains the successfully loaded assembly with its <see cref="Assembly.FullName"/> and its assembly name.</param>
		
		public static void LoadHandler(object sender, AssemblyLoadEventArgs args)
		{
			// get infos
			Assembly assembly	= args.LoadedAssembly;
			// Location is empty for assemblies loaded from bytes, which the length check below
			// excludes.
			string fileName		= assembly.Location;
			string fullName		= assembly.FullName;

			// only add local files
			if (fileName.Length > 0 && !assembly.GlobalAssemblyCache)
			{
				// store the assembly to speed up resolving
				lock (resolvedAssembliesByFileName)
				{
					if (!resolvedAssembliesByFileName.ContainsKey(fileName))
						resolvedAssembliesByFileName.Add(fileName, assembly);
					// GAC assemblies are skipped because the runtime already resolves them itself.
					if (!resolvedAssembliesByFullName.ContainsKey(fullName))
						resolvedAssembliesByFullName.Add(fullName, assembly);
				}
			}
		}


		/// <summary>
		/// A handler that should be added to the <see cref="AppDomain.AssemblyResolve"/> event. Be careful
		/// not to leak memory. The Name given through the <see cref="ResolveEventArgs"/> should match the full name with a
		/// delimiter char ','.
		/// </summary>
		/// <param name="sender">Sender may be the <see cref="AppDomain"/> </param>
		/// <param name="args">Contains the <see cref="Assembly.FullName"/> and the assembly name.</param>
		/// <returns>null, if the given Assembly could not be resolved, the loaded assembly if it was possible to load it, the cached internal assembly otherwise.</returns>
		
		public static Assembly ResolveHandler(object sender, ResolveEventArgs args)
		{
			// The cache is keyed by the exact requested string, so a request differing in version
			// or culture misses it.
			string fullName = args.Name;
			string[] parts = null;
			string[] paths = null;
			string fileName = string.Empty;
			string[] fileNames = null;
			
			// check cache
			if (resolvedAssembliesByFullName.ContainsKey(fullName))
				return (Assembly)resolvedAssembliesByFullName[fullName];

			
			// try retrieving data from current AppDomain
			AppDomain appDomain = AppDomain.CurrentDomain;
			parts = fullName.Split(new char[]{','});
			// RelativeSearchPath holds the private bin paths separated by semicolons.
			if (appDomain.RelativeSearchPath != null)
				paths = appDomain.RelativeSearchPath.Split(new char[]{';'});
			else paths = new string[0];

			// retrieve complete filenames
			foreach (string path in paths)
			{
				// Paths that are missing or not accessible are skipped silently.
				try
				{
					// Only .dll files are searched, not .exe.
					fileNames = Directory.GetFiles(Path.Combine(appDomain.BaseDirectory, path), parts[0] + ".dll");
				}
				catch {}
				
				// fileNames keeps the previous path's result, so this check can pass again after a
				// failing directory.
				if (fileNames != null && fileNames.Length > 0)
				{
					// The first match wins, so directory order decides which copy is loaded.
					fileName = fileNames[0];

					// add missing extension
					if (Path.HasExtension(fileName))
						break;
					else
					{
						// GetFiles with a ".dll" pattern always returns names with an extension,
						// so this branch is reached only in theory.
						fileName += ".dll";
						break;
					}
				}
			}

			// nothing found
			if (fileName == null || fileName.Length == 0)
				return null;

			// load assembly
			Assembly assembly = Assembly.LoadFrom(fileName);

			// cache results
			lock (resolvedAssembliesByFileName)
			{
				if (!resolvedAssembliesByFileName.ContainsKey(fileName))
					resolvedAssembliesByFileName.Add(fileName, assembly);
				// The requested name is cached as given, which may differ from the loaded assembly's
				// FullName.
				if (!resolvedAssembliesByFullName.ContainsKey(fullName))
					resolvedAssembliesByFullName.Add(fullName, assembly);
			}

			return assembly;
		}
		#endregion
	}
}
