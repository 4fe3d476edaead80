using System;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;


namespace LANSANIA.Server.Resources
{
	/// <summary>
	/// Static access to resources embedded in this assembly.
	/// </summary>
	public class AisRes
	{
		private static string	currentAssemblyName="";
		private static string	messageResources="";
		private static string	graphicResources="";
		static private ResourceManager resMessages = null;
		static private ResourceManager	resGraphics = null;
		static private CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;

		// Static constructor
		static AisRes() 
		{
			// The current executing assembly is reflected
			Assembly localAssembly = Assembly.GetExecutingAssembly();

			// Save the full assembly name (for future use)
			string fullName = localAssembly.FullName;

			// parse the assembly name string to get the current assembly name (without version info)...
			string[] parts = fullName.Split (',');
			// The name is the first part of FullName, without version or culture; resource names
			// derive from it.
			currentAssemblyName = parts[0];
			// ...use the current assembly name to create the corresponding resource names string
			messageResources = currentAssemblyName + ".Resources.Messages";
			graphicResources = currentAssemblyName + ".Resources.Graphics";
			
			// If creation fails, the managers stay null and every lookup falls through to its
			// catch default.
			try
			{
				// Instantiate a new resource managers from our assembly
				resMessages = new ResourceManager(messageResources, localAssembly);
				resGraphics = new ResourceManager(graphicResources, localAssembly);
			}
			catch {} // we don't care
		}// AisRes

		// Default constructor is private since this class
		// offers only static methods and should not spawn
		private AisRes() {}

		public static string GetString(string name)
		{
			try
			{
				string str = resMessages.GetString(name);
				// A missing or empty entry yields a readable marker rather than null, so format
				// calls still get a string.
				if ((str == null) || (str.Length == 0))
					str = "Error: Resource '" + name + "' is missing !";
				return str;
				}
			catch
			{
				// An empty string is returned on any failure, including a null manager.
				return "";
			}
		}//GetString

		public static object GetObject(string name)
		{
			try
			{
				return resGraphics.GetObject(name);
			}
			catch
			{
				// Callers must handle null for a missing graphic.
				return null;
			}
		}//GetObject


	}//AisRes class

}//namespace
