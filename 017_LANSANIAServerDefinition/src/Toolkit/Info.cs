using System;


namespace LANSANIA.Server.Definition.Toolkit
{
	#region Info

	/// <summary>
	/// Describes a info
	/// </summary>
	public class Info
	{
		#region Constructors

		/// <summary>
		/// Private, so the class is used only through its static method.
		/// </summary>
		private Info()
		{
		}

		#endregion
		#region Public static methods

		public static string Version()
		{
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();
			Version version = myAssemblyName.Version;
			string myVersion = version.ToString();
			return myVersion;
		}

		#endregion
	}

	#endregion
}
