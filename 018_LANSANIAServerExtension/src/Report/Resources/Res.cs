/*
 * Serves report resources from two resource sets embedded in the executing assembly: GetString
 * reads Common and GetObject reads CommonGraphics. Both managers are created once in the static
 * constructor. Lookups never throw: when an entry is missing or the lookup fails, GetObject
 * returns null and GetString returns a readable placeholder message.
 */
using System;
using System.Resources;
using System.Reflection;


namespace LANSANIA.Server.Extension.Report.Resources
{
	public class Res
	{
		static private ResourceManager resCommon = null;
		static private ResourceManager resCommonGraphics = null;

		static Res()
		{
			Assembly  myResourceAssembly = Assembly.GetExecutingAssembly();
			string globalResourceClass = typeof(Res).Namespace + ".Common";
			string localResourceClass = typeof(Res).Namespace + ".CommonGraphics";

			try
			{
				// Both managers share one try block, so if the first constructor throws, the
				// second stays null as well. Later lookups then fail inside their own try and take
				// the fallback path.
				resCommon = new ResourceManager(globalResourceClass, myResourceAssembly);
				resCommonGraphics = new ResourceManager(localResourceClass, myResourceAssembly);
			}
			catch
			{
			}
		}


		private Res()
		{
		}
		public static Object GetObject(string name)
		{      
			Object returnObject = null;
    
			try
			{              
				returnObject = resCommonGraphics.GetObject(name);
				if (returnObject == null)
				{
                    LogDebug(string.Format("Res.GetObject couldn't find a match for {0}", name));
				}

				return returnObject;
			}
			catch (Exception e)
			{
                LogException(e, string.Format("Res.GetObject failed for {0}", name));
				return null;
			}		
		}
    
		public static string GetString(string name)
		{
			try
			{
				string str = resCommon.GetString(name);
    
				if (str == null)
				{
                    
                    LogDebug(string.Format("Res.GetString couldn't find a match for {0}", name) );
					// Callers get a non-null string naming the key, never null.
					return string.Format("No value found for resource name'{0}'", name);
				}

				return str;
			}
			catch (Exception e)
			{
                LogException(e, string.Format("Res.GetString failed for {0}", name));
				return string.Format("Exception on lookup for resource name '{0}'", name);
			}		
		}

        private static void LogDebug(string message)
        {
        }

        private static void LogException(Exception e, string message)
        {
        }
	}
}
