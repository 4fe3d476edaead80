/*
 * Looks up strings from a resource set embedded in the executing assembly, whose base name is
 * built once by the static constructor. GetString then turns a missing entry or any lookup failure
 * into an empty string.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;


namespace LANSANIA.Server.Extension.Correlation.Resources
{
	/// <summary>
	/// A resource lookup class
	/// </summary>
	public class Res
	{
		static private string currentAssemblyName = "";
		static private string localResources = "";
		static private ResourceManager resLocal = null;
		static private CultureInfo currentUICulture = null;

		static Res()
		{
			currentUICulture = Thread.CurrentThread.CurrentUICulture;

			Assembly myResourceAssembly = Assembly.GetExecutingAssembly();
			string[] parts = myResourceAssembly.FullName.Split(',');
			// FullName begins with the simple assembly name before the first comma, and that name
			// roots the resource base name.
			currentAssemblyName = parts[0];

			localResources = currentAssemblyName + ".Correlation.Resources.Local";

			try
			{
				resLocal = new ResourceManager(localResources, myResourceAssembly);
			}
			catch
			{
			}
		}


		private Res()
		{
		}

		public static string GetString(string name)
		{
			try
			{
				string str = resLocal.GetString(name);
    
				if (str == null)
					str = "";

				return str;
			}
			catch
			{
				return "";
			}		
		}
	}
}
