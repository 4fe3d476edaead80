namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Text;

    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// Stores references to resources referred in source code.
    /// </summary>
    internal class CommonResourceFormatter
    {
        private class ResourceManagerSingleton
        {
            static private ResourceManager _instance;

            private ResourceManagerSingleton()
            {
            }

            static protected ResourceManager CreateInstance()
            {
                string embeddedResourceFileName = "LANSANIA.MMC.SnapIn.Configuration.Resources.Common";
                return new ResourceManager(
                    embeddedResourceFileName,
                    Assembly.GetExecutingAssembly());
            }

            static public ResourceManager Instance
            {
                get
                {
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }
                    return _instance;
                }
            }
        }

        public static string GetString(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        public static string GetString(string resourceId, params object[] objects)
        {
            string resource = ResourceManagerSingleton.Instance.GetString(resourceId);
            return String.Format(resource, objects);
        }

        public static object GetObject(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetObject(resourceId);
        }

        public static Image GetImage(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetObject(resourceId) as Image;
        }

        public static Icon GetIcon(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetObject(resourceId) as Icon;
        }
    }
}
