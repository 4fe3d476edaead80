/*
 * Looks up localized strings and objects in four resource sets embedded in the executing assembly:
 * local and global string tables, and local and global graphics tables. The static constructor
 * derives each base name from the assembly's simple name and builds one ResourceManager per set.
 * The public getters then read one set and, depending on ResourceType, fall back to the other.
 * Lookup failures never escape to callers: a failed string lookup returns an empty string and a
 * failed object lookup returns null.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;


namespace LANSANIA.Server.Extension.Correlation.UI.TableBased.Resources
{
	public class Res
	{
		// Variables
		private static	string					currentAssemblyName	= "";
		/// <summary>
		/// Each base name is the assembly simple name plus a fixed suffix. A manager whose
		/// construction fails stays null, and the private getters then return their empty result
		/// for it.
		/// </summary>
		private static	string					localResources		= "";
		private static	string					globalResources		= "";
		private static	string					localGraphicsResources = "";
		private static	string					globalGraphicsResources = "";
		private static	System.Resources.ResourceManager	resLocal			= null;
		private static	System.Resources.ResourceManager	resGlobal			= null;
		private static	System.Resources.ResourceManager	resLocalGraphics	= null;
		private static	System.Resources.ResourceManager	resGlobalGraphics	= null;
		private static	CultureInfo					currentUICulture	= Thread.CurrentThread.CurrentUICulture;

		// Static constructor
		static Res()
		{
			Assembly	ass					= Assembly.GetExecutingAssembly( );
			string[]	tmpArray			= ass.FullName.Split( new Char[]{','} );

			currentAssemblyName = tmpArray[0];
			localResources = currentAssemblyName +
				".Correlation.UI.TableBased.Resources.Local";
			globalResources = currentAssemblyName +
				".Correlation.UI.TableBased.Resources.Global";
			localGraphicsResources = currentAssemblyName +
				".Correlation.UI.TableBased.Resources.LocalGraphics";
			globalGraphicsResources = currentAssemblyName +
				".Correlation.UI.TableBased.Resources.GlobalGraphics";

			// A failure here is swallowed. Managers built before the failing line stay set, and
			// later ones stay null.
			try
			{
				resLocal = new ResourceManager( localResources, ass );
				resGlobal = new ResourceManager( globalResources, ass );
				resLocalGraphics = new System.Resources.ResourceManager( localGraphicsResources, ass );
				resGlobalGraphics = new ResourceManager( globalGraphicsResources, ass );
			}
			catch
			{
			}
		}

		// Private constructor
		private Res( ) {}

		// Public getters
		public static string GetString( string name )
		{
			return( GetString( name, ResourceType.LocalFirst ) );
		}
		/// <summary>
		/// An empty result counts as missing, so a resource whose value is an empty string also
		/// triggers the fallback. GlobalFirst reads global then local, and GlobalOnly reads global
		/// only. LocalFirst reads local then global, and any other value reads local only.
		/// </summary>
		public static string GetString( string name, ResourceType resourceType )
		{
			string	returnValue	= "";

			if( resourceType == ResourceType.GlobalFirst ||
				resourceType == ResourceType.GlobalOnly )
			{
				returnValue = GetGlobalString( name );
				if( returnValue.Length < 1			&&
					resourceType == ResourceType.GlobalFirst )
				{
					returnValue = GetLocalString( name );
				}
			}
			else
			{
				returnValue = GetLocalString( name );
				if( returnValue.Length < 1			&&
					resourceType == ResourceType.LocalFirst )
				{
					returnValue = GetGlobalString( name );
				}
			}

			return( returnValue );
		}
		public static object GetObject( string name )
		{
			return( GetObject( name, ResourceType.LocalFirst ) );
		}
		/// <summary>
		/// Uses the same order rules as GetString, but reads the graphics sets and treats null as
		/// missing.
		/// </summary>
		public static object GetObject( string name, ResourceType resourceType )
		{
			object	returnValue	= null;

			if( resourceType == ResourceType.GlobalFirst ||
				resourceType == ResourceType.GlobalOnly )
			{
				returnValue = GetGlobalObject( name );
				if( returnValue == null				&&
					resourceType == ResourceType.GlobalFirst )
				{
					returnValue = GetLocalObject( name );
				}
			}
			else
			{
				returnValue = GetLocalObject( name );
				if( returnValue == null				&&
					resourceType == ResourceType.LocalFirst )
				{
					returnValue = GetGlobalObject( name );
				}
			}

			return( returnValue );
		}

		// Private getters
		private static string GetLocalString( string name )
		{
			// A null result for an unknown key and any exception, including one from a null
			// manager, both become an empty string.
			try
			{
				string	returnValue = resLocal.GetString( name );

				if( returnValue == null )
					returnValue = "";

				return( returnValue );
			}
			catch
			{
				return( "" );
			}
		}
		private static string GetGlobalString( string name )
		{
			try
			{
				string	returnValue	= resGlobal.GetString( name );

				if( returnValue == null )
					returnValue = "";

				return( returnValue );
			}
			catch
			{
				return( "" );
			}
		}
		private static object GetLocalObject( string name )
		{
			// Returns null for an unknown key or a failed lookup, which GetObject treats as
			// missing.
			try
			{
				return( resLocalGraphics.GetObject( name ) );
			}
			catch
			{
				return( null );
			}
		}
		private static object GetGlobalObject( string name )
		{
			try
			{
				return( resGlobalGraphics.GetObject( name ) );
			}
			catch
			{
				return( null );
			}
		}
	}
}
