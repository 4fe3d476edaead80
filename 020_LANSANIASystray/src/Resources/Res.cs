using System;
using System.Resources;
using System.Reflection;

namespace LANSANIA.Systray.Resources
{
	/// <summary>
	/// Res is a helper class to access the localized
	/// string resources (base name "&lt;assembly name&gt;.Resources.Local").
	/// </summary>
	public class Res
	{
		private static ResourceManager resLocal = null;

		static Res()
		{
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			// FullName looks like "Name, Version=...", so the first part is the simple name.
			string currentAssemblyName = a.FullName.Split(',')[0];
			try
			{
				resLocal = new ResourceManager(currentAssemblyName + ".Resources.Local", a);
			}
			catch {}
		}
		private Res()
		{
		}

		public static string GetString(string name)
		{
			return GetString(name, null);
		}

		/// <summary>
		/// With a caller, the key is prefixed by the caller's type name without its first part,
		/// e.g. "Systray.SystrayStarter.About". Missing keys give an empty string.
		/// </summary>
		public static string GetString(string name, object caller)
		{
			if (caller != null)
			{
				string output = caller.GetType().ToString();
				output = output.Substring (output.IndexOf (".") + 1);
				name = output + "." + name;
			}
			try
			{
				string val = resLocal.GetString(name);
				return val == null ? "" : val;
			}
			catch
			{
				return "";
			}
		}
	}
}
