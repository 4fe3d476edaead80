/*
 * Wraps a server-side configuration error for the snap-in, keeping its parameter, path and
 * component type alongside the message and inner exception. Only the constructor that takes the
 * server exception fills those three values; the other constructors leave them at their defaults.
 * GetObjectData writes the three values into the serialization data after the base fields, and
 * Message adds an "Additional Information:" block listing whichever of them are set.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
	/// <summary>
	/// Summary description for ConfigurationException.
	/// </summary>
	[Serializable()]public class ConfigurationException : ApplicationException
	{
        /// <summary>
        /// Set only by the wrapping constructor; any other constructor leaves it at the enum's
        /// default value.
        /// </summary>
        private ComponentType componentType;
		/// <summary>
		/// Empty string stands for "not supplied", which is the test Message uses to leave this
		/// line out.
		/// </summary>
		private string parameter = string.Empty;
        private string path = string.Empty;
	
        public ConfigurationException() : base()
        {
        }

        public ConfigurationException(string message) : base (message)
        {
        }

        public ConfigurationException(string message, System.Exception inner) : base (message, inner)
        {
        }

		protected ConfigurationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}

        public ConfigurationException(string message, LANSANIA.Server.Definition.Services.Exceptions.ConfigurationException exception) :  base (message, exception)
        {
            this.parameter = exception.Parameter;
            // The server enum is converted to the snap-in enum by member name, so a server name
            // with no matching local member makes Enum.Parse throw ArgumentException.
            this.componentType = (ComponentType) Enum.Parse(typeof(ComponentType), exception.ComponentType.ToString());
            this.path = exception.Path;
        }

        public ComponentType ComponentType
        {
            get
            {
                return this.componentType;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public string Parameter
        {
            get
            {
                return parameter;
            }
        }
		
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData (info, context);
            info.AddValue ("ComponentType", this.componentType);
			info.AddValue ("Parameter", this.parameter);
			info.AddValue ("Path", this.path);
		}

        public override string Message
        {
            get
            {
                // The header is written at most once, before the first detail that is present. For
                // example, with component type Unknown, Path "X" and an empty parameter, the
                // result is the base message, a newline, "Additional Information:", another
                // newline and "Path: X".
                string message = base.Message;
                bool firstAdditional = true;

                if (this.ComponentType != ComponentType.Unknown)
                {
                    message += System.Environment.NewLine + "Additional Information:";
                    firstAdditional = false;
                    message += System.Environment.NewLine + "Component Type: " + this.ComponentType.ToString();
                }

                // This tests against string.Empty only, so a null path copied from the server
                // exception still adds a "Path: " line with nothing after it.
                if (this.Path != string.Empty)
                {
                    if (firstAdditional == true)
                    {
                        message += System.Environment.NewLine + "Additional Information:";
                        firstAdditional = false;
                    }
                    message += System.Environment.NewLine + "Path: " + this.Path;
                }

                if (this.Parameter!= string.Empty)
                {
                    if (firstAdditional == true)
                    {
                        message += System.Environment.NewLine + "Additional Information:";
                        firstAdditional = false;
                    }
                    message += System.Environment.NewLine + "Parameter: " + this.Parameter;
                }

                return message;
            }
        }
	}
}
