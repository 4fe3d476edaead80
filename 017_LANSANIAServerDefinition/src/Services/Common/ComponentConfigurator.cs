using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Definition.Services.Common
{
	/// <summary>
	/// Wraps a component that may implement IConfiguration, works out its XML configuration and
	/// optionally applies it; HasConfiguration, IsConfigured and Configuration report the outcome.
	/// </summary>
	public class ComponentConfigurator
	{
		bool componentIsConfigured;
		bool componentHasConfiguration;
		string componentConfigurationXml;

		/// <summary>
		/// A null componentConfigurationXml means nothing was stored, so the XML is built from the
		/// component's own GetConfiguration() result.
		/// </summary>
		public ComponentConfigurator(ComponentBase componentBase, string componentConfigurationXml, bool applyConfiguration)
		{
			this.componentConfigurationXml = componentConfigurationXml;
			componentHasConfiguration = false;
			componentIsConfigured = true;

			Initialize(componentBase, applyConfiguration);
		}
		/// <summary>
		/// Initialize Component Configuration
		/// </summary>
		private void Initialize(ComponentBase componentBase, bool applyConfiguration)
		{
			IConfiguration configurationInterface;
			object source = null;
			object copy = null;

			// Components without IConfiguration count as configured with no configuration, so
			// callers need not treat them as failures.
			configurationInterface = componentBase as IConfiguration;
			if (configurationInterface == null)
			{
				componentHasConfiguration = false;
				componentIsConfigured = true;
				return;
			}

			//
			// Set as beeing configureable
			//
			componentHasConfiguration = true;
			componentIsConfigured = false;

			//
			// Get the source object returned by the component.
			//
			try
			{
				source = configurationInterface.GetConfiguration();
			}
			catch (Exception exc)
			{
			    source = null;
				componentBase.Context.AppendLogEntry(exc, "Failed to call GetConfiguration() on component '" + componentBase.Name + "'.");
			}
			// A null configuration object is logged and handled like a component without
			// configuration, because every later step needs its runtime type.
			if (source == null)
			{
				componentBase.Context.AppendLogEntry(LogEntryType.Error, "The component '" + componentBase.Name + "' returned 'null' from GetConfiguration().");
				componentHasConfiguration = false;
				componentIsConfigured = true;
				return;
			}

			//
			// Make a clone of the source object to see if it's really XML-serializeable
			//
			try
			{
				// The round-trip clone fails early if the type cannot go through XmlSerializer,
				// before any stored XML is touched.
				copy = this.CloneObject(source);
			}
			catch (Exception exc)
			{
				componentBase.Context.AppendLogEntry(exc, "The configuration object of component '" + componentBase.Name + "' is not serializeable.");
				componentHasConfiguration = false;
				componentIsConfigured = true;
				return;
			}

			//
			// Create configuration (XML) from serializing the object returned by GetConfiguration
			// 
			if (componentConfigurationXml == null)
			{
				componentConfigurationXml = this.SerializeObjectToXml(copy);
			}

			//
			// Deserialize component configuration - note that we don't use the copy
			// anymore. We first want to see if the component accepts the
			// old configuration.
			//
			try
			{
				// The stored XML is tried on the copy first; only if that works is it deserialized
				// again into the object that gets applied.
				copy = DeserializeXmlToObject(copy, componentConfigurationXml);
				if (copy != null)
				{
					source = DeserializeXmlToObject(source, componentConfigurationXml);
				}
				else
				{
					// Empty stored XML gives null here, so the XML is rebuilt from the component's
					// defaults and replaces what was stored.
					copy = this.CloneObject(source);
					componentConfigurationXml = this.SerializeObjectToXml(copy);
				}
			}
			catch
			{
				// Stored XML that no longer fits the type (a renamed field, say) is swapped for
				// the defaults without logging, so old settings are silently dropped.
				copy = this.CloneObject(source);
				componentConfigurationXml = this.SerializeObjectToXml(copy);
			}

			//
			// Apply the component configuration
			//
			if (applyConfiguration)
			{
				try
				{
					// Validation sees the copy and ApplyConfiguration gets the source; both come
					// from the same XML. When validation returns false, IsConfigured stays false
					// and nothing is logged.
					if (configurationInterface.ValidateConfiguration(copy) == true)
					{
						configurationInterface.ApplyConfiguration(source);
						componentIsConfigured = true;
					}
				}
				catch (Exception exc)
				{
					componentIsConfigured = false;
					componentBase.Context.AppendLogEntry(exc, "Failed to apply configuration for component '" + componentBase.Name + "'.");
				}
			}
		}
		/// <summary>
		/// true if the component has configurations otherwise false.
		/// </summary>
		public bool HasConfiguration
		{
			get 
			{
				return componentHasConfiguration;
			}
		}
		/// <summary>
		/// True if the component is properly configured otherwise false.
		/// </summary>
		public bool IsConfigured
		{
			get
			{
				return componentIsConfigured;
			}
		}
		/// <summary>
		/// The componentConfigurationXml.
		/// </summary>
		public string Configuration
		{
			get
			{
				return componentConfigurationXml;
			}
		}
		/// <summary>
		/// Serializes an object to XML.
		/// </summary>
		/// <param name="param">Object to serialize.</param>
		/// <returns>Serialized object xml.</returns>
		private string SerializeObjectToXml(object param)
		{
			string xml;

			// Serialize the component configuration to a string
   			XmlSerializer xmlSer = new XmlSerializer(param.GetType());
			using (StringWriter sw = new StringWriter())
			{
				xmlSer.Serialize(sw, param);
				xml = sw.ToString();
			}
			
			return xml;
		}

		/// <summary>
		/// Deserializes an xml string into an object.
		/// </summary>
		/// <param name="param">An object to base the deserialization on.</param>
		/// <param name="xml">Xml to deserialize from.</param>
		private object DeserializeXmlToObject(object param, string xml)
		{
			XmlSerializer serializer;

			// Null or empty XML returns null instead of throwing; Initialize relies on that to
			// fall back to defaults.
			if (xml == null || xml == String.Empty)
			{
				return null;
			}

			serializer = new XmlSerializer(param.GetType());

			StringReader sr = null;
			XmlTextReader xtr = null;

			try 
			{
				sr = new StringReader(xml);
				xtr = new XmlTextReader(sr);
				// No external entities or DTDs are resolved while reading the stored configuration
				// XML.
				xtr.XmlResolver = null;
				param = serializer.Deserialize(xtr);
			}
			finally
			{
				if( sr != null )
					sr.Close();
				if( xtr != null )
					xtr.Close();
			}

			return param;
		}
		/// <summary>
		/// Makes a clone by serializing the object to be cloned.
		/// </summary>
		/// <param name="param">Object to clone.</param>
		/// <returns>The cloned object.</returns>
		private object CloneObject(object param)
		{
			XmlSerializer serializer;

			serializer = new XmlSerializer(param.GetType());

		    string xmlString;
			using (StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, param);
			    xmlString = writer.ToString();
			}

          	StringReader sr = null;
			XmlTextReader xtr = null;

			try 
			{
				sr = new StringReader(xmlString);
				xtr = new XmlTextReader(sr);
				param = serializer.Deserialize(xtr);
			}
			finally
			{
				if( sr != null )
					sr.Close();
				if( xtr != null )
					xtr.Close();
			}

			return param;
		}
	}
}
