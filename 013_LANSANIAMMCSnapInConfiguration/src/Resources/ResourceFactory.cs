/*
 * Maps a short resource name to a class in the Resources namespace and creates it by reflection.
 * Each method builds the same full type name and looks it up with Type.GetType. The typed
 * factories cast the new instance to one interface, while GetResourceAsObject also calls the
 * instance's GetResource method.
 */
using System;
using System.Reflection;
using

 System.IO;
using System.Xml.Serialization;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	class ResourceFactory
	{
		/// <summary>
		/// Returns null when no type matches or the created object does not implement
		/// IImageResource; constructor errors reach the caller, since nothing here catches them.
		/// </summary>
		static public IImageResource CreateImageResource(string resourceName)
		{
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");

			// For example "icons.app" becomes Resource_icons_app in this namespace; the name has
			// no assembly part, so Type.GetType searches only the calling assembly and the core
			// library.
			resourceName = "LANSANIA.MMC.SnapIn.Configuration.Resources." + resourceName;
			Type T = Type.GetType(resourceName);
			if (T == null)
				return null;
			return Activator.CreateInstance(T) as IImageResource;
		}

		static public IIconResource CreateIconResource(string resourceName)
		{
			resourceName = "Resource_" + resourceName;

			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.MMC.SnapIn.Configuration.Resources." + resourceName;
			Type T = Type.GetType(resourceName);
			if (T == null)
				return null;
			return Activator.CreateInstance(T) as IIconResource;
		}

		static public IObjectResource CreateObjectResource(string resourceName)
		{
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.MMC.SnapIn.Configuration.Resources." + resourceName;
			Type T = Type.GetType(resourceName);
			if (T == null)
				return null;
			return Activator.CreateInstance(T) as IObjectResource;
		}

		static public IStringResource CreateStringResource(string resourceName)
		{
			resourceName = "Resource_" + resourceName;
			resourceName = resourceName.Replace(".", "_");
			resourceName = "LANSANIA.MMC.SnapIn.Configuration.Resources." + resourceName;
			Type T = Type.GetType(resourceName);
			if (T == null)
				return null;
			return Activator.CreateInstance(T) as IStringResource;
		}

		static public object GetResourceAsObject(string resourceName)
		{
			// Unlike the typed factories, this method returns null on any failure, including a
			// type with no parameterless GetResource method.
			try {
				resourceName = "Resource_" + resourceName;
				resourceName = resourceName.Replace(".", "_");
				resourceName = "LANSANIA.MMC.SnapIn.Configuration.Resources." + resourceName;
				Type type = Type.GetType(resourceName);
				if (type == null)
					return null;
				object resource = null;
				
				resource = Activator.CreateInstance(type);
				// GetMethod asks for the overload with no parameters, so paramInfos is empty and
				// GetResource is invoked with no arguments.
				ParameterInfo[] paramInfos = type.GetMethod("GetResource", Type.EmptyTypes).GetParameters();
				object[] paramValues = new object[paramInfos.Length];
				for (int i = 0; i < paramInfos.Length; i++)
				{
					paramValues[i] = paramInfos[i].Name;
				}
				BindingFlags flag = BindingFlags.InvokeMethod;
				return type.InvokeMember("GetResource", flag, null, resource, paramValues);
			}
			catch (Exception) {
				return null;
			}
		}
	}
}
