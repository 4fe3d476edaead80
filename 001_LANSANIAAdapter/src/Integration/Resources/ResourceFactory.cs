using System;
using System.Resources;
using System.Reflection;

namespace LANSANIA.Adapter.Integration.Resources
{
	/// <summary>
	/// ResourceFactory allows core resources (in this case non-user resources) to be loaded without knowledge of their file location.
	/// It accomplishes this by deriving the name of the generated resource class from the resource name
	/// and creating an instance of that class through the .Net Reflection package.
	/// </summary>
	internal class ResourceFactory
	{
		/// <summary>
		/// Create an Image Resource
		/// </summary>
		/// <param name="resourceName">the name of the resource</param>
		/// <returns>the Image Resource or null if not found</returns>
		public static IImageResource CreateImageResource (string resourceName) {
			// The resource name is turned into a type name; for example "a.b" becomes
			// "LANSANIA.Adapter.Integration.Resources.Resource_a_b".
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.Adapter.Integration.Resources." + resourceName;

			// Type.GetType with a name that has no assembly only searches the calling assembly and
			// mscorlib, so resources must live in this assembly.
			System.Type resourceType = System.Type.GetType(resourceName);
			if (resourceType == null)  {
				return null;
			}

			// When the type exists but does not implement the interface, "as" yields null, not an
			// exception.
			return System.Activator.CreateInstance(resourceType) as IImageResource;
		}

		/// <summary>
		/// Create an Icon Resource
		/// </summary>
		/// <param name="resourceName">the name of the resource</param>
		/// <returns>the Icon Resource or null if not found</returns>
		public static IIconResource CreateIconResource (string resourceName) {
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.Adapter.Integration.Resources." + resourceName;

			System.Type resourceType = System.Type.GetType(resourceName);
			if (resourceType == null)  {
				return null;
			}

			return System.Activator.CreateInstance(resourceType) as IIconResource;
		}

		/// <summary>
		/// Create an Object Resource
		/// </summary>
		/// <param name="resourceName">the name of the resource</param>
		/// <returns>the Object Resource or null if not found</returns>
		public static IObjectResource CreateObjectResource (string resourceName) {
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.Adapter.Integration.Resources." + resourceName;

			System.Type resourceType = System.Type.GetType(resourceName);
			if (resourceType == null)  {
				return null;
			}

			return System.Activator.CreateInstance(resourceType) as IObjectResource;
		}

		/// <summary>
		/// Create a String Resource
		/// </summary>
		/// <param name="resourceName">the name of the resource</param>
		/// <returns>the String Resource or null if not found</returns>
		public static IStringResource CreateStringResource (string resourceName) {
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.Adapter.Integration.Resources." + resourceName;
		
			System.Type resourceType = System.Type.GetType(resourceName);
			if (resourceType == null)  {
				return null;
			}

			return System.Activator.CreateInstance(resourceType) as IStringResource;
		}

		/// <summary>
		/// Retrieves a resource as an an Object
		/// </summary>
		/// <param name="resourceName">the name of the resource</param>
		/// <returns>an object representation of the resource or null if not found</returns>
		public static object GetResourceAsObject (string resourceName) {
			try {
				resourceName = "Resource_" + resourceName;
				resourceName = resourceName.Replace(".", "_");
				resourceName = "LANSANIA.Adapter.Integration.Resources." + resourceName;

				System.Type resourceType = System.Type.GetType(resourceName);
				if (resourceType == null)  {
					return null;
				}
			

				object resourceObj = null;
				resourceObj = System.Activator.CreateInstance(resourceType);
				// Each parameter is given its own name as a string value, so GetResource must take
				// only string parameters.
				ParameterInfo[] parms = resourceType.GetMethod("GetResource", System.Type.EmptyTypes).GetParameters();
				object[] parmObj = new object[parms.Length];
				for (int i=0; i<parms.Length; i++) {
					parmObj[i] = parms[i].Name;
				}
				BindingFlags flags = BindingFlags.InvokeMethod;
				return resourceType.InvokeMember("GetResource", flags, null, resourceObj, parmObj);
			}
			catch (Exception) { //mask exceptions
				return null;
			}
		}

	}
}
