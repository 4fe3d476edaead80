/*
 * Gives static access to the localized strings and objects embedded in this assembly under one
 * resource base name, through a single lazily created ResourceManager. The per-message resource
 * classes call GetString with their key and format arguments.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace LANSANIA.Clients.Spi.Resources
{
  internal class ResourceFormatter
  {
    class ResourceManagerSingleton
    {
      private ResourceManagerSingleton()
      {}

      static protected ResourceManager CreateInstance()
      {
        string _mgrName = @"LANSANIA.Clients.Spi.Resources.Local";
        return new ResourceManager(_mgrName, Assembly.GetExecutingAssembly());
      }

      private static ResourceManager _instance;
      static public ResourceManager Instance
      {
        get
        {
          // Creation runs under a lock, so concurrent first calls build only one manager.
          lock(typeof(ResourceManagerSingleton))
          {
            if(_instance == null)
            {
              _instance = ResourceManagerSingleton.CreateInstance();
            }
          }
          return _instance;
        }
      }
    }

    public ResourceFormatter()
    {}

    public static string GetString(string resourceId)
    {
      return ResourceFormatter.ResourceManagerSingleton.Instance.GetString(resourceId);
    }

    /// <summary>
    /// The template is looked up for the current UI culture and filled by String.Format; a key with
    /// no resource gives a null template, which String.Format rejects with ArgumentNullException.
    /// </summary>
    public static string GetString(string resourceId, params object[] objects)
    {
      string template = ResourceFormatter.ResourceManagerSingleton.Instance.GetString(resourceId);
      return String.Format(template, objects);
    }

    public static object GetObject(string resourceId)
    {
      return ResourceFormatter.ResourceManagerSingleton.Instance.GetObject(resourceId);
    }

    /// <summary>
    /// Returns null when the resource is missing or holds something other than an Image.
    /// </summary>
    public static System.Drawing.Image GetImage(string resourceId)
    {
      return ResourceFormatter.ResourceManagerSingleton.Instance.GetObject(resourceId) as System.Drawing.Image;
    }

    public static System.Drawing.Icon GetIcon(string resourceId)
    {
      return ResourceFormatter.ResourceManagerSingleton.Instance.GetObject(resourceId) as System.Drawing.Icon;
    }
  }
}
