/*
 * Exception that carries the component type, path and parameter of a configuration problem along
 * with the message. It uses custom serialization: GetObjectData writes the three fields after the
 * base data, storing the enum as an int, and the serialization constructor reads them back under
 * the same keys.
 */
using System;
using System.Runtime.Serialization;


namespace LANSANIA.Server.Definition.Services.Exceptions
{
	[Serializable]
	public class ConfigurationException : ApplicationException, ISerializable
	{
		private ComponentType componentType;
		private string path;
		private string parameter;

		/// <summary>
		/// The shorter constructor passes a null inner exception.
		/// </summary>
		public ConfigurationException(ComponentType componentType, string path, string parameter, string message) : this (componentType, path, parameter, message, null)
		{
		}

		public ConfigurationException(ComponentType componentType, string path, string parameter, string message, Exception inner) : base (message, inner)
		{
			this.componentType = componentType;
			this.path = path;
			this.parameter = parameter;
		}

		public ComponentType ComponentType
		{
			get {return componentType;}
		}

		public string Path
		{
			get {return path;}
		}

		public string Parameter
		{
			get {return parameter;}
		}

		public ConfigurationException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// These keys must stay identical to those written in GetObjectData, or the Get calls
			// fail to find them during deserialization.
			componentType = (ComponentType)info.GetInt32("componentType");
			path = info.GetString("path");
			parameter = info.GetString("parameter");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("componentType", (int)componentType);
			info.AddValue("path", path);
			info.AddValue("parameter", parameter);
		}
	}
}
