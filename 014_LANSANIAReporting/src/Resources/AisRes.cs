using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace LANSANIA.Reporting.Resources
{
	/// <summary>
	/// <p>This provider helps to access resources in a localized format.</p>
	/// <p>In the constructor the current assembly name is calculated.</p>
	/// <p>This provider should be used as follows:</p>
	/// <code>string caption = AisRes.GetString("GoodJob");</code>
	/// </summary>
	public class AisRes
	{
		#region "Private members"

		/// <summary>
		/// Holds only the simple assembly name, the text before the first comma of the full name.
		/// </summary>
		private static string currentAssemblyName = "";
		private static string messageResources = "";
		private static string graphicResources = "";
		/// <summary>
		/// These stay null if the constructor's try block fails; the getters then fall into their
		/// catch blocks.
		/// </summary>
		private static ResourceManager resMessages = null;
		private static ResourceManager resGraphics = null;
		private static CultureInfo currentUICulture;

		#endregion

		#region "Constructor"

		/// <summary>
		/// Runs once, before first use of any static member, so both resource managers are fixed
		/// for the life of the process.
		/// </summary>
		static AisRes()
		{
			currentUICulture = Thread.CurrentThread.CurrentUICulture;
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string assemblyFullName = executingAssembly.FullName;
			// the next lines extract the assembly name out of the assembly full name
			string[] parts = assemblyFullName.Split(new char[]{','});
			// For a full name like "LANSANIA.Reporting, Version=..., Culture=..., PublicKeyToken=...",
			// parts[0] is "LANSANIA.Reporting", giving base name "LANSANIA.Reporting.Resources.Messages".
			currentAssemblyName = parts[0];
			messageResources = currentAssemblyName + ".Resources.Messages";
			graphicResources = currentAssemblyName + ".Resources.Graphics";
			try
			{
				resMessages = new ResourceManager(messageResources, executingAssembly);
				resGraphics = new ResourceManager(graphicResources, executingAssembly);
			}
			catch {}
		}

		private AisRes()
		{}

		#endregion

		#region "Public methods"

		/// <summary>
		/// This method returns the text informations which are stored in the string table of the assembly.
		/// </summary>
		/// <param name="name">The name of the text, which should be returned</param>
		/// <returns>A string, which contains the desired text.</returns>
		public static string GetString(string name)
		{
			try
			{
				string str = resMessages.GetString(name);
				// A missing or empty entry yields a readable marker text rather than null, so
				// callers passing the result to string.Format still get a valid format string.
				if (str == null || str.Length == 0)
				{
					str = "Error: Resource '" + name + "' is missing !";
				}
				return str;
			}
			catch
			{
				// Any failure, including a null manager, gives an empty string instead of an
				// exception.
				return "";
			}
		}

		/// <summary>
		/// This method returns the image which are stored in the resources of this assembly.
		/// </summary>
		/// <param name="name">The name of the image, which should be returned</param>
		/// <returns>An object, which contains the desired image.</returns>
		public static object GetObject(string name)
		{
			try
			{
				return resGraphics.GetObject(name);
			}
			catch
			{
				// Any failure, including a null manager, gives null instead of an exception.
				return null;
			}
		}

		#endregion
	}
}
