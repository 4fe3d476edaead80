/*
 * Holds the configuration state behind a component's property sheet. The constructor stores the
 * default pages and the stored configuration XML. Initialize then asks the component, through
 * IConfiguration, for its configuration object, makes a working copy by an XmlSerializer round
 * trip, loads the stored XML into both, and builds property pages on the copy. The sheet edits the
 * copy, and PropertySheetApply copies it back into the original and reserializes it into
 * Configuration and AppliedConfiguration. A component without IConfiguration, or one whose
 * configuration is null or not XML-serializable, counts as configured with no configuration.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Text;
using System.Xml.Serialization;
using System.IO;

using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Resources;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Services.Common
{
	public class ComponentConfiguratorUI
	{
		ArrayList propertyPages;								// current property pages
		ArrayList propertyPagesDefault;							// default property pages

		LANSANIA.Adapter.Integration.Runtime.ComponentBase componentBase;		// component in question
		LANSANIA.Adapter.Integration.IConfiguration componentIConfiguration;		// specialty interface pointer to the component's IConfiguration interface

		object componentConfigurationObject;					// container for the component's configuration data
		object componentConfigurationObjectClone;				// container for a clone of the component's configuration data
		string componentConfigurationXml;						// component's configuration data modeled as XML string
		string configurationStatus;								// information about the configuration data (1st attempts first...)
		bool componentIsConfigured;								// 'true' if the component is configured
		bool componentHasConfiguration;							// 'true' if the component implements IConfiguration

		bool appliedComponentConfigurationIsValid;				// indicates for a valid applied configuration
		string	appliedComponentConfigurationXml;				// container for the last seted configuration

		bool supportsPropertyPages;								// contains 'true' if the component's IConfiguration interface is supplying default pages

		string propertySheetTitle;								// property sheet title
		bool activateApply;										// contains true as long as it should be allowed to apply changes -OR- if the page was cancelled
		bool propertySheetConfirmed;							// true, if the 'OK'-Button was pressed -OR- if the 'Apply'-button was pressed

		/// <summary>
		/// isConfigured is stored before Initialize because Initialize may force it to true; the
		/// applied fields are copied afterwards so they see any XML that Initialize regenerated.
		/// </summary>
		public ComponentConfiguratorUI(LANSANIA.Adapter.Integration.UI.PropertyPage[] defaultPages, LANSANIA.Adapter.Integration.Runtime.ComponentBase componentBase, string componentConfigurationXml, bool isConfigured)
		{
			this.propertyPages = new ArrayList();
			this.propertyPagesDefault = new ArrayList();
			this.componentIConfiguration = null;
			this.componentBase = componentBase;
			this.componentConfigurationObject = null;
			this.componentConfigurationObjectClone = null;
			this.componentConfigurationXml = componentConfigurationXml;
			this.configurationStatus = "";
			this.componentHasConfiguration = false;
			this.componentIsConfigured = isConfigured;
			this.supportsPropertyPages = false;

			// Default pages go first in propertyPages, ahead of any pages the component supplies;
			// an array with at least one page makes SupportsPropertyPages true.
			if(defaultPages!=null)	// init the predefined propert pages
			{
				foreach(LANSANIA.Adapter.Integration.UI.PropertyPage tempPage in defaultPages)
				{
					this.propertyPages.Add(tempPage);
					this.propertyPagesDefault.Add(tempPage);
					this.supportsPropertyPages = true;
				}
			}
			this.propertySheetTitle = Res.GetString("Configuration.ComponentPropertySheets.DefaultPropertySheetTitle");
			this.activateApply = true;
			this.propertySheetConfirmed = false;

			Initialize();
			this.appliedComponentConfigurationIsValid = this.componentIsConfigured;
			this.appliedComponentConfigurationXml		  = this.componentConfigurationXml;
		}
		private void Initialize()
		{
			// Every early return below leaves componentHasConfiguration false and
			// componentIsConfigured true, so such a component reports IsConfigured regardless of
			// the isConfigured argument.
			if(componentBase is LANSANIA.Adapter.Integration.IConfiguration)		// Check if the underlying component knows the 'IConfiguration' interface...
			{
				this.componentIConfiguration = componentBase as LANSANIA.Adapter.Integration.IConfiguration; 
				this.componentHasConfiguration = true;
			}
			else
			{
				this.componentHasConfiguration = false;
				this.componentIsConfigured = true;
				return;
			}

			LANSANIA.Adapter.Integration.UI.PropertyPage[] propertyPages;
			LANSANIA.Adapter.Integration.UI.PropertyPage propertyPage;
			LANSANIA.Adapter.Integration.UI.PropertyPageDescription[] propertyPageDescriptions;

			try
			{
				// A throwing GetConfiguration is logged and then treated like a null result, which
				// the next check handles.
				this.componentConfigurationObject = this.componentIConfiguration.GetConfiguration();
			}
			catch (System.Exception exception)
			{
				this.componentConfigurationObject = null;
				this.componentBase.Context.AppendLogEntry(exception,  "Failed to call GetConfiguration() on component '" + this.componentBase.Name + "'.");
			}
			if(this.componentConfigurationObject == null)
			{
				this.componentBase.Context.AppendLogEntry(
					LANSANIA.Adapter.Integration.LogEntryType.Error, 
                    "The component '" + this.componentBase.Name + "' returned 'null' from GetConfiguration().");
				this.componentHasConfiguration = false;
				this.componentIsConfigured = true;
				return;
			}

			try		// Create a clone on the configuration object to work on
			{
				// The clone comes from XmlSerializer, so a type it cannot handle throws here and
				// the component is treated as having no configuration.
				this.componentConfigurationObjectClone = CloneObject(this.componentConfigurationObject);
            }
            catch (System.Exception exception)
			{
				this.componentBase.Context.AppendLogEntry(exception,  "The configuration object of component '" + this.componentBase.Name + "' is not serializeable.");
				this.componentHasConfiguration = false;		// The component looks for an irrelevant configuration...
				this.componentIsConfigured = true;
				return;
            }
			try{
				// DeserializeXmlToObject returns null for null or empty XML, so a component never
				// configured before keeps its default object. For example, with empty XML the else
				// branch copies the defaults and writes them back as componentConfigurationXml.
				this.componentConfigurationObjectClone = this.DeserializeXmlToObject(this.componentConfigurationObjectClone, this.componentConfigurationXml);
				if(this.componentConfigurationObjectClone!=null)
				{
					// The original gets the same content only when the stored XML parsed, which
					// keeps original and clone equal at the start.
					this.componentConfigurationObject = this.DeserializeXmlToObject(this.componentConfigurationObject, this.componentConfigurationXml);
				}
				else
				{
					this.componentConfigurationObjectClone = this.CloneObject(this.componentConfigurationObject);
					this.componentConfigurationXml = this.SerializeObjectToXml(this.componentConfigurationObjectClone);
				}
			}
			catch
			{
				// Malformed XML, or XML of another shape, falls back to the component's defaults
				// and replaces the stored XML with their serialized form.
				this.componentConfigurationObjectClone = this.CloneObject(this.componentConfigurationObject);
				this.componentConfigurationXml = this.SerializeObjectToXml(this.componentConfigurationObjectClone);
			}

			try
			{
				propertyPageDescriptions = this.componentIConfiguration.GetPropertyPageDescriptions();
				propertyPages = null;
				if(propertyPageDescriptions != null)
				{
					propertyPages = new LANSANIA.Adapter.Integration.UI.PropertyPage[propertyPageDescriptions.Length];
					for(int count=0; count<propertyPageDescriptions.Length; count++)
					{
						// Every generated page is bound to the clone, not the original, so edits
						// stay off componentConfigurationObject until Apply.
						propertyPage = new LANSANIA.Adapter.Integration.UI.PropertyPage(propertyPageDescriptions[count].Title, this.componentConfigurationObjectClone);
						propertyPage.ControlType = propertyPageDescriptions[count].Type;
						propertyPages[count] = propertyPage;
						propertyPage.Component = this.componentIConfiguration; 
					}
				}
			}
			catch(System.Exception exception){
				// If retrieving the descriptions or creating a page throws, all component pages
				// are dropped and only the message is kept in configurationStatus; the default
				// pages remain.
				propertyPages = null;
				this.configurationStatus = "Retrieving property pages failed. (Exception: " + exception.Message + ")";
			}

			// A null or empty page list leaves supportsPropertyPages as the default pages set it.
			if(propertyPages!=null && propertyPages.Length>0)
			{
				this.supportsPropertyPages = true;
				foreach(LANSANIA.Adapter.Integration.UI.PropertyPage tempPage in propertyPages)
				{
					this.propertyPages.Add(tempPage);
				}
			}
		}
		public string PropertySheetTitle
		{
			get{ 
				return this.propertySheetTitle;
			}
			set{ 
				this.propertySheetTitle = value;
			}
		}
		public LANSANIA.Adapter.Integration.UI.PropertyPage[] PropertyPages
		{
			get{
				// Returns a fresh array copy on each call, so changes to the array do not alter
				// the internal list; the pages themselves are shared.
				LANSANIA.Adapter.Integration.UI.PropertyPage[] propertyPagesArr = new LANSANIA.Adapter.Integration.UI.PropertyPage[this.propertyPages.Count];
				this.propertyPages.CopyTo(propertyPagesArr);
				return propertyPagesArr;
			}
		}
		public bool ActivateApply
		{
			get{  
				return this.activateApply;
			}
			set{ 
				this.activateApply = value;
			}
		}
		public bool PropertySheetConfirmed
		{
			get{  
				return this.propertySheetConfirmed;
			}
			set{ 
				this.propertySheetConfirmed = value;
			}
		}

		public bool HasConfiguration{
			get{ 
				return this.componentHasConfiguration;
			}
		}
		public bool IsConfigured{
			get{ 
				return this.componentIsConfigured;
			}
		}
		public bool SupportsPropertyPages{
			get{ 
				return this.supportsPropertyPages;
			}
		}
		public string Configuration{
			get{ 
				return this.componentConfigurationXml;
			}
		}
		public bool AppliedConfigurationIsValid
		{
			get{ 
				return this.appliedComponentConfigurationIsValid;
			}
		}
		public string AppliedConfiguration
		{
			get{ 
				return this.appliedComponentConfigurationXml;
			}
		}

		/// <summary>
		/// Matches the EventHandler signature, so it can be attached directly to an event.
		/// </summary>
		public virtual void PropertySheetApply(object sender, EventArgs e)
		{
			if(this.HasConfiguration)
			{
				// Copies the edited clone into a new original, so later edits to the clone don't
				// reach the applied object; both XML fields then receive the same serialized text.
				this.componentConfigurationObject = this.CloneObject(this.componentConfigurationObjectClone);
				this.appliedComponentConfigurationIsValid = true;
				this.componentConfigurationXml = this.SerializeObjectToXml(this.componentConfigurationObject);
				this.appliedComponentConfigurationXml = this.SerializeObjectToXml(this.componentConfigurationObject);
			}
			else
			{
				// With no configuration, applying still marks the result valid but stores an empty
				// string as the applied XML; Configuration is left as it was.
				this.appliedComponentConfigurationIsValid = true;
				this.appliedComponentConfigurationXml = "";
			}
			this.propertySheetConfirmed = true;
		}

		public virtual void PropertySheetCancel(object sender, EventArgs e)
		{
			this.propertySheetConfirmed = this.propertySheetConfirmed;
		}

		public virtual void PropertySheetClose(object sender, EventArgs e)
		{
		}

		private string SerializeObjectToXml(object param)
		{
			// The serializer is built from the runtime type of param, so a subclass serializes
			// with its own members; a null param throws on GetType.
			XmlSerializer xmlSerializer = new XmlSerializer(param.GetType());
			using(StringWriter stringWriter = new StringWriter())
			{
				xmlSerializer.Serialize(stringWriter, param);
				return stringWriter.ToString();
			}
		}
		private object DeserializeXmlToObject(object param, string xml)
		{
			// param only supplies the type; the returned object is a new instance read from the
			// XML, not param filled in.
			if(xml == null || xml == String.Empty){ return null; }
			XmlSerializer xmlSerializer = new XmlSerializer(param.GetType());
			StringReader stringReader = null;
			System.Xml.XmlTextReader xmlReader = null;
			try
			{
				stringReader = new StringReader(xml);
				xmlReader = new System.Xml.XmlTextReader(stringReader);
				// A null XmlResolver stops the reader from resolving external DTDs or entities
				// referenced in the XML.
				xmlReader.XmlResolver = null;
				param = xmlSerializer.Deserialize(xmlReader);
			}
			finally
			{
				if(stringReader!=null){stringReader.Close();}
				if(xmlReader!=null){xmlReader.Close();}
			}
			return param;
		}
		/// <summary>
		/// Deep copy made by serializing to an XML string and reading it back, so only the members
		/// XmlSerializer writes survive the copy.
		/// </summary>
		private object CloneObject(object param)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(param.GetType());
			object paramReturn;
			using(StringWriter stringWriter = new StringWriter())
			{
				xmlSerializer.Serialize(stringWriter, param);
				string xml = stringWriter.ToString();
				StringReader stringReader = null;
				System.Xml.XmlTextReader xmlReader = null;
				try
				{
					stringReader = new StringReader(xml);
					xmlReader = new System.Xml.XmlTextReader(stringReader);
					paramReturn = xmlSerializer.Deserialize(xmlReader);
				}
				finally
				{
					if(stringReader!=null){stringReader.Close();}
					if(xmlReader!=null){xmlReader.Close();}
				}
				return paramReturn;
			}
		}
	}
}
