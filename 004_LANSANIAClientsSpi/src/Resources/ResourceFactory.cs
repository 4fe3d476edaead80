/*
 * Looks up a resource class by name and creates it through reflection, returning null instead of
 * throwing when the class cannot be found. Each method maps a dotted name to a class name in the
 * same way. The Create methods then cast the new instance to one of the resource interfaces.
 * GetResourceAsObject instead calls the instance's parameterless GetResource and returns its
 * result.
 */
using System;

namespace LANSANIA.Clients.Spi.Resources {
    internal class ResourceFactory {
        public static IImageResource CreateImageResource(string resourceName) {
            // Name mapping, e.g. "AisInstallationException.AssemblySecurity" becomes
            // "LANSANIA.Clients.Spi.Resources.Resource_AisInstallationException_AssemblySecurity";
            // dots are replaced before the namespace is prefixed so the namespace dots survive.
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".", "_"); 
            resourceName = "LANSANIA.Clients.Spi.Resources." + resourceName;
            // A name without an assembly qualifier is searched in the calling assembly and the
            // core library, and a miss yields null rather than an exception.
            Type type = Type.GetType(resourceName);
            if (type == null) {
                return null;
            } else {
                // The cast yields null when the class exists but does not implement the requested
                // interface; the class needs a public parameterless constructor.
                return Activator.CreateInstance(type) as IImageResource;
            }
        }

        public static IIconResource CreateIconResource(string resourceName) {
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".", "_"); 
            resourceName = "LANSANIA.Clients.Spi.Resources." + resourceName;
            Type type = Type.GetType(resourceName);
            if (type == null) {
                return null;
            } else {
                return Activator.CreateInstance(type) as IIconResource;
            }
        }

        public static IObjectResource CreateObjectResource(string resourceName) {
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".", "_"); 
            resourceName = "LANSANIA.Clients.Spi.Resources." + resourceName;
            Type type = Type.GetType(resourceName);
            if (type == null) {
                return null;
            } else {
                return Activator.CreateInstance(type) as IObjectResource;
            }
        }

        public static IStringResource CreateStringResource(string resourceName) {
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".", "_"); 
            resourceName = "LANSANIA.Clients.Spi.Resources." + resourceName;
            Type type = Type.GetType(resourceName);
            if (type == null) {
                return null;
            } else {
                return Activator.CreateInstance(type) as IStringResource;
            }
        }

        public static object GetResourceAsObject(string resourceName) {
            try {
                resourceName = "Resource_" + resourceName;
                resourceName = resourceName.Replace(".", "_"); 
                resourceName = "LANSANIA.Clients.Spi.Resources." + resourceName;
                Type type = Type.GetType(resourceName);
                if (type == null) {
                    return null;
                }
                object instance = null;
                instance = Activator.CreateInstance(type);
                // GetResource is overloaded on the string resources, so the parameterless
                // overload, which every resource declares, is used.
                System.Reflection.ParameterInfo[] parameters = type.GetMethod("GetResource", Type.EmptyTypes).GetParameters();
                // For the parameterless overload this array is empty, so InvokeMember calls
                // GetResource with no arguments.
                object[] invokeParams = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++) {
                    invokeParams[i] = parameters[i].Name;
                }
                System.Reflection.BindingFlags invokeAttr = System.Reflection.BindingFlags.InvokeMethod;
                return type.InvokeMember("GetResource", invokeAttr, null, instance, invokeParams);
            } catch (Exception) {
                return null;
            }
        }
    }
}
