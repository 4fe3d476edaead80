/*
 * Looks up localized strings in the resource set named after the executing assembly plus
 * ".Toolkit.Res", loaded once by the static constructor.
 */
using System;
using System.Reflection;
using System.Resources;

namespace FrontOffice.Processes.Toolkit
{
	public class Res
	{
		private static string currentAssemblyName = "";
		private static string localResources = "";
		
		private static ResourceManager resLocal = null;

		static Res()
		{
			Assembly currentAssembly = Assembly.GetExecutingAssembly();
			string assemblyFullName = currentAssembly.FullName;

			char[] charSeparators = new char[] {','};
			string[] result = assemblyFullName.Split(charSeparators);
			// An assembly full name starts with its simple name, followed by a comma.
			currentAssemblyName = result[0];
			localResources = currentAssemblyName + ".Toolkit.Res";

			resLocal = new ResourceManager(localResources, currentAssembly);
		}

		private Res()
		{
		}

		
		public static string Get(string name)
		{
			string val = resLocal.GetString(name);
			// Missing keys yield an empty string rather than null.
			if (val == null)
			{
				val = "";
			}
			return val;
		}		
	}
}
