/*
 * Turns a dotted resource key into the name of a provider class in this namespace, loads that type
 * by reflection and instantiates it. The four Create methods differ only in the interface the new
 * instance is cast to, and they return null when no such type exists or it lacks that interface.
 * GetResourceAsObject instead calls the provider's parameterless GetResource and hands back its
 * result.
 */
namespace LANSANIA.Clients.Resources
{
	using System;
	using System.Reflection;

	internal class ResourceFactory
	{
		public static IImageResource CreateImageResource(String resourceName)
        {
		        
            // Name mapping, e.g. "AisException.PingFailed" becomes
            // "LANSANIA.Clients.Resources.Resource_AisException_PingFailed"; the prefix is added
            // before dots are replaced.
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".","_");
            resourceName = "LANSANIA.Clients.Resources." + resourceName;
            
            // Type.GetType with a name that has no assembly part searches only the calling
            // assembly and the core library, so providers must be compiled into this assembly. An
            // unknown name yields null rather than an exception.
            Type providerType = Type.GetType(resourceName);

            if (providerType == null)
                return null;

            // The as cast yields null when the class exists but is another kind:
            // CreateImageResource("AisException.PingFailed") builds
            // Resource_AisException_PingFailed, a string provider, and so returns null. Exceptions
            // from the constructor are not caught.
            return Activator.CreateInstance(providerType) as IImageResource;
        }
		public static IIconResource CreateIconResource(String resourceName)
        {
		        
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".","_");
            resourceName = "LANSANIA.Clients.Resources." + resourceName;
            
            Type providerType = Type.GetType(resourceName);

            if (providerType == null)
                return null;

            return Activator.CreateInstance(providerType) as IIconResource;
        }
		public static IObjectResource CreateObjectResource(String resourceName)
        {
		        
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".","_");
            resourceName = "LANSANIA.Clients.Resources." + resourceName;
            
            Type providerType = Type.GetType(resourceName);

            if (providerType == null)
                return null;

            return Activator.CreateInstance(providerType) as IObjectResource;
        }
		/// <summary>
		/// "DefaultCollaborationName" has no dot, so it maps straight to
		/// Resource_DefaultCollaborationName.
		/// </summary>
		public static IStringResource CreateStringResource(String resourceName)
        {
		        
            resourceName = "Resource_" + resourceName;
            resourceName = resourceName.Replace(".","_");
            resourceName = "LANSANIA.Clients.Resources." + resourceName;
            
            Type providerType = Type.GetType(resourceName);

            if (providerType == null)
                return null;

            return Activator.CreateInstance(providerType) as IStringResource;
        }
		public static object GetResourceAsObject(String resourceName)
			{
				// Unlike the Create methods, any exception from lookup, construction or invocation
				// ends in the catch below.
				try
				{
		        
					resourceName = "Resource_" + resourceName;
					resourceName = resourceName.Replace(".","_");
					resourceName = "LANSANIA.Clients.Resources." + resourceName;
        
					Type providerType = Type.GetType(resourceName);

					if (providerType == null)
						return null;

					object inst = null;

					inst = Activator.CreateInstance(providerType);


					// GetResource is overloaded on every IStringResource provider, so the
					// parameterless overload, which every provider declares, is used.
					ParameterInfo[] parameterInfos = providerType.GetMethod("GetResource", Type.EmptyTypes).GetParameters();
					// If a provider has no parameterless GetResource, GetMethod returns null and
					// GetParameters throws. Otherwise parameterInfos is empty, so this array has
					// length 0 and the loop runs no times.
					object[] parameters = new object[parameterInfos.Length];

					for (int i = 0; i < parameterInfos.Length; i++)
					{
						parameters[i] = parameterInfos[i].Name;
					}


					BindingFlags bindingAttr = BindingFlags.InvokeMethod;      
			
					return providerType.InvokeMember("GetResource", bindingAttr, null, inst, parameters);
				}
				catch(Exception)
				{        	
					// This null cannot be told apart from a missing type or from a provider that
					// returned null itself.
					return null;
				}
			}
		}
}
