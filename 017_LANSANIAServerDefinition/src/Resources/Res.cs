/*
 * Static resource lookup for this assembly. The static constructor loads two ResourceManagers
 * named after this class's namespace: Common for strings and CommonGraphics for objects. Lookups
 * never throw. GetString returns a readable placeholder message when a name is missing or the
 * lookup fails. GetObject returns null in both cases.
 */
using System;
using System.Resources;
using System.Reflection;

namespace LANSANIA.Server.Definition.Resources
{
	public class Res
	{
		static ResourceManager	resCommon;
		static ResourceManager	resCommonGraphics;


		static Res()
		{
			Assembly assembly	= Assembly.GetExecutingAssembly();
			String nameCommon	= typeof(Res).Namespace + ".Common";
			String nameCommonGraphic	= typeof(Res).Namespace + ".CommonGraphics";

			try
			{
				// Any failure here is swallowed and can leave the managers null. Later lookups
				// then fail inside their own try blocks and return their fallback values.
				resCommon = new ResourceManager(nameCommon, assembly);
				resCommonGraphics = new ResourceManager(nameCommonGraphic, assembly);
			}
			catch
			{
			}
		}

		/// <summary>
		/// A private constructor; the class is used only through its static members.
		/// </summary>
		private Res()
		{
		}

		public static object GetObject(string name)
		{
			object result = null;

			try
			{
				result = resCommonGraphics.GetObject(name);

				if( result == null )
					LogDebug(String.Format("Res.GetObject couldn't find a match for {0}", name));

				return result;
			}
			catch(System.Exception ex)
			{
				LogException(ex, String.Format("Res.GetObject failed for {0}", name));
				return null;
			}
		}

		public static string GetString(string name)
		{
			try
			{
				string result = resCommon.GetString(name);

				if( result == null )
				{
					LogDebug(String.Format("Res.GetString couldn't find a match for {0}", name));
					// A missing entry returns a message naming the key instead of null, so callers
					// can still format and throw it.
					return String.Format("No value found for resource name'{0}'", name);
				}

				return result;
			}
			catch(System.Exception ex)
			{
				LogException(ex, String.Format("Res.GetString failed for {0}", name));
				return String.Format("Exception on lookup for resource name '{0}'", name);
			}
		}

		private static void LogDebug(string message)
		{
		}

		private static void LogException(System.Exception e, string message)
		{
		}
	}
}
