using System;
using System.Resources;
using System.Reflection;

namespace LANSANIA.Command.Resources
{
	/// <summary>
	/// Res is a helper class to access the localized
	/// string resources.
	/// </summary>
	public class Res
	{
		private static string currentAssemblyName = "";
		private static string localResources = "";
		private static string localGraphicsResources = "";
		private static ResourceManager resLocal = null;
		private static ResourceManager resLocalGraphics = null;
		private static System.Globalization.CultureInfo currentUICulture;

		static Res()
		{
			// The culture is captured once at type initialization; later culture changes on the
			// thread are not seen.
			currentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            // FullName looks like "Name, Version=..., Culture=..., PublicKeyToken=...", so the
            // first part is the simple name that prefixes the resource base names.
            string[] parts = a.FullName.Split(',');
			currentAssemblyName = parts[0];
			localResources = currentAssemblyName + ".Resources.Local";
			localGraphicsResources = currentAssemblyName + ".Resources.LocalGraphics";
			try
			{
				// If creation fails, the managers stay null and every lookup falls into the catch
				// blocks below, returning "" or null.
				resLocal			= new ResourceManager(localResources, a);
				resLocalGraphics	= new ResourceManager(localGraphicsResources, a);
			}
			catch {}
		}
		private Res()
		{
		}

		/// <summary>
		/// Gets a localized string resource.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>The specified resource, localized according to the current culture.</returns>
		public static string GetString(string name)
		{
			return GetString(name, null, ResourceType.LocalFirst);
		}
		public static string GetString(string name, object caller)
		{
			return GetString(name, caller, ResourceType.LocalFirst);
		}
		/// <summary>
		/// resourceType is accepted but not used; every lookup goes to the local resources.
		/// </summary>
		public static string GetString(string name, object caller, ResourceType resourceType)
		{
			if (caller != null)
			{
				string output = caller.GetType().ToString();
				// Drops everything up to the first dot of the type name, e.g. "LANSANIA.Command.Foo"
				// becomes "Command.Foo", which then prefixes the key.
				output = output.Substring (output.IndexOf (".") + 1);
				name = output + "." + name;
			}

			return GetLocalString(name);
		}
		public static object GetObject(string name)
		{
			return GetObject(name, ResourceType.LocalFirst);
		}
		public static object GetObject(string name, ResourceType resourceType)
		{
			return GetLocalObject(name);
		}
		/// <summary>
		/// Missing keys and lookup failures both yield an empty string, never null.
		/// </summary>
		private static string GetLocalString(string name)
		{
			try
			{
				string val = resLocal.GetString(name);
				if (val == null)
				{
					val = "";
				}
				return val;
			}
			catch
			{
				return "";
			}
		}
		private static object GetLocalObject(string name)
		{
			try
			{
				return resLocalGraphics.GetObject(name);
			}
			catch
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Determines what type of resources (cached or flat file) should be
	/// looked in first when a request for a resource comes in.
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// Only look into RAM resources.
		/// </summary>
		LocalOnly = 0x0001,
		/// <summary>
		/// Always look into local resouces first.
		/// </summary>
		LocalFirst = 0x0002
	}
}
