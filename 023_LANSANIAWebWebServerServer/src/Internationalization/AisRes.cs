//------------------------------------------------------------------------------
//
// Contains the AisRes class - a class that extends the normal C# resource
// methods with some error handling functionality.
//
//------------------------------------------------------------------------------

using System;
using System.Reflection;
using System.Resources;

namespace LANSANIA.Web.WebServer.Server.Internationalization
{
    /// <summary>
    /// Looks up resources through one shared instance and reports failures as readable error text
    /// rather than exceptions. The only exception thrown is for a null key.
    /// </summary>
    public class AisRes
    {
        /// <summary>
        /// Takes over as the shared instance if building the resource managers fails. Every string
        /// it returns is an error text, and every object it returns is null.
        /// </summary>
        private class AisResError : AisRes
        {
            internal AisResError()
            {
            }

            public override string GetString(ILocalizationKey key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }

                // Reading Name can itself throw. In that case a generic error text without the key
                // name is returned.
                try
                {
                    string keyName = key.Name;
                    return "Error: Resource '" + keyName + "' couldn't be retrieved!";
                }
                catch
                {
                    return "Error: Resource couldn't be retrieved!";
                }
            }

            public override string GetMessage(ILocalizationKey key, params object[] args)
            {
                // The arguments are ignored, and only the error text for the key is returned.
                return this.GetString(key);
            }

            public override object GetObject(ILocalizationKey key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                return null;
            }
        }

        private static AisRes singleton;
        private ResourceManager resMessages;
        private ResourceManager resGraphics;

        static AisRes()
        {
            try
            {
                // If this constructor throws, the error-reporting subclass becomes the shared
                // instance, so GetInstance never returns null.
                AisRes.singleton = new AisRes(true);
            }
            catch
            {
                AisRes.singleton = new AisResError();
            }
        }

        protected AisRes()
        {
        }

        private AisRes(bool ignore)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            // The base names come from the runtime type's namespace. For this class that gives
            // "LANSANIA.Web.WebServer.Server.Internationalization.Messages" and ".Graphics".
            string ns = this.GetType().Namespace;
            string messagesBaseName = ns + ".Messages";
            string graphicsBaseName = ns + ".Graphics";
            this.resMessages = new ResourceManager(messagesBaseName, asm);
            this.resGraphics = new ResourceManager(graphicsBaseName, asm);
        }

        public static AisRes GetInstance()
        {
            return AisRes.singleton;
        }

        public virtual string GetString(ILocalizationKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            string message;
            string keyName;

            // Name is read in its own try block, so a failing Name gives an error that uses the
            // key's ToString.
            try
            {
                keyName = key.Name;
            }
            catch
            {
                return "Error: Resource for key '" + key.ToString() + "' couldn't be retrieved!";
            }

            try
            {
                message = this.resMessages.GetString(keyName);
                // ResourceManager.GetString returns null for a missing name, and that case is
                // reported separately from a lookup failure.
                if (message == null)
                {
                    message = "Error: Resource '" + keyName + "' is missing!";
                }
                return message;
            }
            catch
            {
                return "Error: Resource '" + keyName + "' couldn't be retrieved!";
            }
        }

        public virtual string GetMessage(ILocalizationKey key, params object[] args)
        {
            string str = this.GetString(key);
            try
            {
                // If formatting fails, for example a template naming {2} with only two arguments,
                // the raw template is returned with an "Error: " prefix.
                return String.Format(str, args);
            }
            catch
            {
                return "Error: " + str;
            }
        }

        public virtual string GetMessage(IFormatProvider provider, ILocalizationKey key,
            params object[] args)
        {
            string str = this.GetString(key);
            try
            {
                return String.Format(provider, str, args);
            }
            catch
            {
                return "Error: " + str;
            }
        }

        public virtual object GetObject(ILocalizationKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            try
            {
                string keyName = key.Name;
                // Objects come from the Graphics resources, and any failure there returns null
                // instead of throwing.
                return this.resGraphics.GetObject(keyName);
            }
            catch
            {
                return null;
            }
        }
    }
}
