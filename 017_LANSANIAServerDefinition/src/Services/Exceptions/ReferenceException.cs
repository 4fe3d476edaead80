/*
 * Exception naming the ComponentType and name of the component that a reference problem concerns,
 * alongside the message and an optional inner exception. Both extra fields survive serialization:
 * GetObjectData writes them under fixed keys, and the serialization constructor reads them back
 * under the same keys.
 */
namespace LANSANIA.Server.Definition.Services.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ReferenceException : ApplicationException, ISerializable
    {
        private ComponentType componentType;
        private string name;

        /// <summary>
        /// Chains to the four-argument constructor with no inner exception.
        /// </summary>
        public ReferenceException(ComponentType componentType, string name, string message)
            : this(componentType, name, message, null)
        {
        }

        public ReferenceException(ComponentType componentType, string name, string message, Exception inner)
            : base(message, inner)
        {
            this.componentType = componentType;
            this.name = name;
        }

        public ComponentType ComponentType
        {
            get
            {
                return componentType;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        // This constructor is needed for serialization.
        public ReferenceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The enum is stored as an int, so these key names and the int conversion must match
            // GetObjectData.
            componentType = (ComponentType)info.GetInt32("componentType");
            name = info.GetString("name");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the message and inner exception are kept with the two
            // added fields.
            base.GetObjectData(info, context);

            info.AddValue("componentType", (int)componentType);
            info.AddValue("name", name);
        }
    }
}
