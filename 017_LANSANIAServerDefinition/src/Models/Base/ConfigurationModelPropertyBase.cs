using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Definition.Models.Base
{
	/// <summary>
	/// Derives from <see cref="LANSANIA.Server.Definition.Models.Base.ConfigurationModelBase"/>. This class represents
	/// any configuration model, which contains properties.
	/// </summary>
	[Serializable]
	public abstract class ConfigurationModelPropertyBase : ConfigurationModelBase
	{
		#region Class ConfigurationModelProperty

		/// <summary>
		/// Contains information about a property.
		/// </summary>
		[Serializable]
		private class ConfigurationModelProperty
		{
			#region Member-Variables
			
			/// <summary>
			/// Name of the property.
			/// </summary>
			private string name;

			/// <summary>
			/// Is the property permanent? A permanent flag means, that the property will
			/// be included in further operations, such as model converting, model saving and model loading.
			/// </summary>
			private bool isPermanent;

			/// <summary>
			/// Value type.
			/// </summary>
			private AisType valueType;

			/// <summary>
			/// Reflection information, used for getting / setting the underlying property.
			/// </summary>
			private PropertyInfo propertyInfo;
			
			#endregion

			#region Construction

			/// <summary>
			/// Constructor.
			/// </summary>
			//---------------------------------------------------------------------
			internal ConfigurationModelProperty(string name, bool isPermanent, AisType valueType, PropertyInfo propertyInfo)
			{
				// Name goes through the interning setter, so every descriptor stores the pooled
				// instance of its property name.
				Name = name;
				IsPermanent = isPermanent;
				ValueType = valueType;
				PropertyInfo = propertyInfo;
			}
			#endregion

			#region Properties

			/// <summary>
			/// Name of the property.
			/// </summary>
			//-------------------------------------------------------------------------
			public string Name
			{
				get { return name; } 
				// Interning shares one string instance among all descriptors and tables that use
				// the same property name. A null name throws here, because String.Intern rejects
				// null.
				set { name = String.Intern(value); }
			}

			/// <summary>
			/// Is the property permanent? A permanent flag means, that the property will
			/// be included in further operations, such as model converting, model saving and model loading.
			/// </summary>
			//------------------------------------------------------------------------------
			public bool IsPermanent
			{
				get { return isPermanent; } 
				set { isPermanent = value; }
			}

			/// <summary>
			/// Value type.
			/// </summary>
			//-----------------------------------------------------------------
			public AisType ValueType
			{
				get { return valueType; } 
				set { valueType = value; }
			}

			/// <summary>
			/// Reflection information related to the underlying property inside the configuration model itself.
			/// Used for property get / set.
			/// </summary>
			//----------------------------------------------------------------------
			public PropertyInfo PropertyInfo
			{
				get { return propertyInfo; } 
				set { propertyInfo = value; }
			}

			#endregion
			
		}

		#endregion

		#region Member Variables

		/// <summary>
		/// Hashtable of all known configuration model types. The property tables are keyed by the full type names.
		/// </summary>
		private static Hashtable knownTypes = new Hashtable();

		/// <summary>
		/// Hashtable of all known configuration model type property names
		/// </summary>
		private static Hashtable knownPropertyNames = new Hashtable();

		/// <summary>
		/// Hashtable of properties.
		/// </summary>
		private Hashtable properties;
		
		/// <summary>
		/// Array of property names.
		/// </summary>
		private string[] propertyNames;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		//---------------------------------------------------------------------
		protected ConfigurationModelPropertyBase()
		{
			// Every instance runs this. Only the first instance of a type reflects over it. Later
			// instances reuse the cached tables, so all instances of one type share the same
			// properties Hashtable and propertyNames array.
			InitializePropertyInfo(this);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		//---------------------------------------------------------------------
		protected ConfigurationModelPropertyBase(string typCaption) : base(typCaption)
		{
			InitializePropertyInfo(this);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets / sets a property value by its name.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <returns></returns>
		//-----------------------------------------------------------------------------
		public object this[string propertyName]
		{
			get { return GetPropertyValue(propertyName); }
			set { SetPropertyValue(propertyName, value); }
		}
		#endregion

		
		#region Distinct Non-Virtual Methods

		/// <summary>
		/// Gets the configuration model tree path from the root element down to the 
		/// current element as string. The separator is used to separate the different levels.
		/// </summary>
		/// <param name="separator">The level separator string.</param>
		/// <returns></returns>
		//--------------------------------------------------------------------------------
		public string GetPath(string separator)
		{
			return GetPath(separator, null);
		}

		/// <summary>
		/// Gets the configuration model tree path from the root element down to the 
		/// current element as string. The separator is used to separate the different levels.
		/// For each configuration element the absolute name path is generated. There are
		/// elements like conditions, which don't have an individual name. For these elements
		/// the display / type caption is used.
		/// For each <see cref="LANSANIA.Server.Definition.Models.Base.ConfigurationModelCollectionBase"/>
		/// instance the collection type name is displayed.
		/// </summary>
		/// <param name="separator">The level separator string.</param>
		/// <param name="property">Defines, which property in the model should overwrite the default name generation.
		/// With this you can define, that a special tags name display string is generated, or the 
		/// query tagname, etc. is displayed. If this property is null or an empty string, the GetTypeCaption() method value is used.
		/// If a specific configuration model object doesn't contain a value for the given property, the GetTypeCaption() method value is used.
		/// </param>
		/// <returns></returns>
		//-----------------------------------------------------------------------------
		public string GetPath(string separator, string property)
		{
			ConfigurationModelBase cfgModelObject = this;
			ConfigurationModelBase parent;
			ConfigurationModelPropertyBase pmodel;
			string ret = String.Empty;

			while (cfgModelObject != null)
			{
				if (cfgModelObject is ConfigurationModelPropertyBase)
				{
					pmodel = cfgModelObject as ConfigurationModelPropertyBase;
					// A property that the model does not have, or that holds null, falls back to
					// the type caption.
					if (property != null && property.Length > 0 && pmodel.HasProperty(property) && pmodel[property] != null)
					{
						ret = Convert.ToString(pmodel[property]) + ret;
					}
					else
					{
						ret = ((ConfigurationModelPropertyBase)cfgModelObject).GetTypeCaption() + ret;
					}
				}
				else
				{
					ret = cfgModelObject.GetTypeName() + ret;
				}
				// The separator is prepended at every level, so the result always starts with it.
				// For example, a root R with child C and separator "/" gives "/R/C". With a null
				// start object the loop never runs and the result is empty.
				ret = separator + ret;

				parent = cfgModelObject.GetParent();
				cfgModelObject = parent;
			} 

			return ret;
		}


		/// <summary>
		/// Does a flat clone of the underlying configuration model (properties only).
		/// </summary>
		/// <returns></returns>
		//------------------------------------------------------
		public ConfigurationModelPropertyBase FlatClone()
		{
			ConfigurationModelPropertyBase clone;
			Type type = this.GetType();

			// Needs a public parameterless constructor on the concrete type. Otherwise
			// Activator.CreateInstance throws.
			clone = (ConfigurationModelPropertyBase)Activator.CreateInstance(type);

			// Only reflected properties are walked. Values the subclass overrides, such as Name in
			// NamedConfigurationModelBase, are not in this table and are not copied here.
			foreach (string key in properties.Keys)
			{
				AisType aisType = GetPropertyValueType(key);
				switch(aisType)
				{
					// Nested models and collections are left as the fresh instance's constructor
					// made them. That is what makes this clone flat.
					case AisType.aisTypeObject:
					case AisType.aisTypeCollection:
						break;
					case AisType.aisTypeBinary:
						byte[] binVal = (byte[])this[key];
						if (binVal != null)
						{
							// The byte array is copied so the clone and the original never share a
							// buffer that could be changed through either one.
							clone[key] = binVal.Clone();
						}
						else
						{
							clone[key] = null;
						}
						break;
					default:
						clone[key] = this[key]; 
						break;
				}
			}
			return clone;
		}

		#endregion

		#region Distinct Virtual Methods

		/// <summary>
		/// Determines whether this model contains a property with name <paramref name="propertyName"/>.
		/// Returns true on success, false otherwise.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <returns></returns>
		//------------------------------------------------------------------
		public virtual bool HasProperty(string propertyName)
		{
			// Only reflected properties count. Overrides add any names they handle themselves.
			return properties.ContainsKey(propertyName);
		}

		/// <summary>
		/// Gets the value of the property with name <paramref name="propertyName"/>.
		/// Throws an ConfigurationModelException if no such property exists.
		/// </summary>
		/// <param name="propertyName">Property name, which can be get.</param>
		/// <returns></returns>
		//--------------------------------------------------------------------------------------
		protected virtual object GetPropertyValue(string propertyName)
		{
			ConfigurationModelProperty propertyDesc = (ConfigurationModelProperty)properties[propertyName];
			if(propertyDesc == null)
			{
				throw new ConfigurationModelException("Runtime.UndefinedProperty",new object[]{propertyName});
			}
            // Properties with a ConfigExclude attribute are not in the table, so they cannot be
            // reached by name and throw like unknown names.
            return propertyDesc.PropertyInfo.GetValue(this, null);
		}

		/// <summary>
		/// Sets the value <paramref name="value"/> of the property with name <paramref name="propertyName"/>.
		/// Throws an ConfigurationModelException if no such property exists.
		/// </summary>
		/// <param name="propertyName">Property name, which can be set.</param>
		/// <param name="value">Property value to set.</param>
		//-----------------------------------------------------------------------------------------------------
		protected virtual void SetPropertyValue(string propertyName, object value)
		{
			ConfigurationModelProperty propertyDesc = (ConfigurationModelProperty)properties[propertyName];
			if(propertyDesc == null)
			{
				throw new ConfigurationModelException("Runtime.UndefinedProperty",new object[]{propertyName});
			}
            // The value must match the property type or be null for reference types.
            // PropertyInfo.SetValue does not convert values, so a mismatch throws
            // ArgumentException.
            propertyDesc.PropertyInfo.SetValue(this, value, null);
		}

		/// <summary>
		/// Determines, whether the property <paramref name="propertyName"/> is defined as a "Permanent" property. 
		/// This means the property belongs to the underlying configuration model. If a property is not declared as permanent,
		/// it will be skipped by the model exporting, writing and reading mechanism.
		/// This is used mainly for additional properties, which can be added to the model at runtime by the higher levels of 
		/// the software to meet the lower levels needs.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <returns></returns>
		//--------------------------------------------------------------------------
		protected virtual bool IsPropertyPermanent(string propertyName)
		{
			ConfigurationModelProperty propertyDesc = (ConfigurationModelProperty)properties[propertyName];
			if(propertyDesc == null)
			{
				throw new ConfigurationModelException("Runtime.UndefinedProperty",new object[]{propertyName});
			}
			return propertyDesc.IsPermanent;
		}

		/// <summary>
		/// Gets the value type of the property with name <paramref name="propertyName"/>.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <returns></returns>
		//------------------------------------------------------------------------------------
		protected virtual AisType GetPropertyValueType(string propertyName)
		{
			ConfigurationModelProperty propertyDesc = (ConfigurationModelProperty)properties[propertyName];
			if(propertyDesc == null)
			{
				throw new ConfigurationModelException("Runtime.UndefinedProperty",new object[]{propertyName});
			}
			return propertyDesc.ValueType;
		}


		/// <summary>
		/// Set a string to the interned string pool of the current appdomain. If the string value is null, 
		/// nothing is done and null will be returned.
		/// </summary>
		/// <param name="v">The string to intern.</param>
		/// <returns></returns>
		//-------------------------------------------------------------
		protected object Intern(object v)
		{
			if (v == null)
			{
				return null;
			}
			// The exact type is compared, not assignability. Since string is sealed, this is the
			// same check.
			if (typeof(string).Equals(v.GetType()))
			{
				return Intern((string)v);
			}
			// Models are not interned. They are re-parented to this object so that GetPath can
			// walk upward.
			if (typeof(ConfigurationModelBase).IsAssignableFrom(v.GetType()))
			{
				return Intern((ConfigurationModelBase)v);
			}
			return v;
		}

		/// <summary>
		/// Set a string to the interned string pool of the current appdomain. If the string value is null, 
		/// nothing is done and null will be returned.
		/// </summary>
		/// <param name="v">The string to intern.</param>
		/// <returns></returns>
		//-------------------------------------------------------------
		protected string Intern(string v)
		{
			if (v != null)
			{
				return String.Intern(v);
			}
			return v;
		}

		/// <summary>
		/// Sets the property parent to this object. This is used in the GetPath() method.
		/// </summary>
		/// <param name="v">Configuration model instance.</param>
		/// <returns></returns>
		//-----------------------------------------------------------------------------------
		protected ConfigurationModelBase Intern(ConfigurationModelBase v)
		{
			if (v != null)
			{
				// Setting a child's parent is a side effect of assigning it. A model assigned to
				// two parents keeps only the last one.
				v.SetParent(this);
				return v;
			}
			return v;
		}


		/// <summary>
		/// Implements the deep clone.
		/// </summary>
		/// <returns></returns>
		//---------------------------------------------------
		protected internal override ConfigurationModelBase DoClone()
		{
			Type type;   
			ConfigurationModelPropertyBase clone = null;

			type = this.GetType();

			clone = (ConfigurationModelPropertyBase)Activator.CreateInstance(type);

			foreach (string key in properties.Keys)
			{
				// Null is copied as null before the type switch. The casts and Clone calls below
				// therefore never see null.
				if (this[key] == null)
				{
					clone[key] = null;
					continue;
				}

				switch(GetPropertyValueType(key))
				{
					case AisType.aisTypeObject:
						ConfigurationModelPropertyBase property = (ConfigurationModelPropertyBase)this[key];
						// Nested models and collections are cloned through their own Clone, which
						// gives the deep copy. The clone's setter then decides whether the new
						// child gets a parent.
						clone[key] = property.Clone(); 
						break;
					case AisType.aisTypeCollection:
						ConfigurationModelCollectionBase collection = (ConfigurationModelCollectionBase)this[key];
						clone[key] = collection.Clone(); 
						break;
					case AisType.aisTypeBinary:
						byte[] binVal = (byte[])this[key];
						clone[key] = binVal.Clone();
						break;
					default:
						// Value types and strings are copied by assignment. Strings are immutable,
						// so sharing them is fine.
						clone[key] = this[key]; 
						break;

				}
				
				
			}
			return clone;
		}

		/// <summary>
		/// Writes the current model as XML node into the current XmlWriter instance.
		/// </summary>
		/// <param name="xmlWriter"></param>
		/// <param name="isRoot"></param>
		//-------------------------------------------------------------------------------
		protected internal override void DoWriteXml(XmlWriter xmlWriter, bool isRoot)
		{
			xmlWriter.WriteStartElement(this.GetTypeName());
			if (isRoot)
			{
				// Namespace declarations are written only on the root element. Nested models
				// written with isRoot false inherit them, and the nil attribute on nested elements
				// depends on the xsi prefix declared here.
				xmlWriter.WriteAttributeString("xmlns", "xsi", null, W3CSchemaInstance);
				xmlWriter.WriteAttributeString("xmlns","xs",null,W3CSchema);
				xmlWriter.WriteAttributeString("xmlns","aisdata",null,PRIDALINDataSchema);
			}

			// propertyNames holds only reflected properties, in reverse reflection order. Names
			// that subclasses add through overrides, such as Name, are never written by this loop.
			foreach (string key in propertyNames)
			{
				WritePropertyToXml(key, xmlWriter);
			}

			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Imports / syncs the current content from a given XmlReader. The current node pointer will
		/// contain the GetTypName node initially.
		/// </summary>
		/// <param name="xmlReader"></param>
		//--------------------------------------------------------------------
		protected internal override void DoImportXml(XmlReader xmlReader)
		{
			// An empty element such as <X/> has no EndElement. Calling Read here would consume the
			// parent's remaining content.
			if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement)
			{
				return;
			}
			bool skipped = false;
			while (skipped || xmlReader.Read())
			{
				skipped = false;
				switch(xmlReader.NodeType)
				{
					case XmlNodeType.Element:
						bool nilVal = false;
						string elementName = xmlReader.LocalName;

						// Unknown or non-permanent elements are skipped whole, children included,
						// so extra content in the file is ignored instead of rejected.
						if (!HasProperty(elementName) || !IsPropertyPermanent(elementName))
						{
							// Skip already moves past the element. The loop then handles the node
							// Skip landed on without calling Read again.
							xmlReader.Skip();
							skipped = true;
							continue;
						}

						// Any attribute whose local name is "nil" marks the value as null,
						// whatever the prefix or the attribute's value. So nil="false" also yields
						// null.
						while (xmlReader.MoveToNextAttribute())
						{
							if (xmlReader.LocalName == "nil")
							{
								nilVal = true;
							}
						}
						xmlReader.MoveToElement();

						if (nilVal)
						{
							// This leaves the reader on the element. An element
							// written as <X xsi:nil="true"/> has no content or end tag, so the
							// next Read continues with its sibling.
							this[elementName] = null;
							continue;
						}

						switch(GetPropertyValueType(elementName))
						{
							case AisType.aisTypeObject:
								// Nested objects are imported into the existing instance. If the
								// property is null at that point, this throws
								// NullReferenceException.
								ConfigurationModelPropertyBase property = (ConfigurationModelPropertyBase)this[elementName];
								property.DoImportXml(xmlReader);
								break;
							case AisType.aisTypeCollection:
								ConfigurationModelCollectionBase collection = (ConfigurationModelCollectionBase)this[elementName];
								collection.DoImportXml(xmlReader);
								break;
							default:
								ImportXmlToProperty(elementName, xmlReader);
								break;
						}

						break;
					case XmlNodeType.EndElement:
						// This end tag belongs to this model's own element. Returning here leaves
						// the reader on it for the caller.
						return;
				}
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Writes a model property to XML nodes. It skips all properties, that are not defined as permanent.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="xmlWriter"></param>
		//---------------------------------------------------------------------------------
		private void WritePropertyToXml(string propertyName, XmlWriter xmlWriter)
		{
			// Non-permanent properties leave no element at all, so reading the file back leaves
			// them at their constructor values.
			if (!IsPropertyPermanent(propertyName))
			{
				return;
			}
			object propertyValue = this[propertyName];
			if (propertyValue == null)
			{
				xmlWriter.WriteStartElement(propertyName);
				// The literal prefixed name relies on the xsi prefix declared on the root element.
				// DoImportXml recognises it by the local name "nil".
				xmlWriter.WriteAttributeString("xsi:nil","true");
				xmlWriter.WriteEndElement();
				return;
			}

			AisType aisType = GetPropertyValueType(propertyName);
			switch(aisType)
			{
				case AisType.aisTypeObject:
					xmlWriter.WriteStartElement(propertyName);
					ConfigurationModelPropertyBase configurationModelPropertyBase = (ConfigurationModelPropertyBase)propertyValue;
					// Nested objects are written through the raw properties table, so overrides
					// for names not in that table are skipped. The element name is the property
					// name, not the type name, which matches what DoImportXml expects.
					foreach (string key in configurationModelPropertyBase.properties.Keys)
					{
						configurationModelPropertyBase.WritePropertyToXml(key, xmlWriter);
					}
					xmlWriter.WriteEndElement();
					break;
				case AisType.aisTypeCollection:
					xmlWriter.WriteStartElement(propertyName);
					ConfigurationModelCollectionBase configurationModelCollectionBase = (ConfigurationModelCollectionBase)propertyValue;
					foreach (ConfigurationModelPropertyBase p in configurationModelCollectionBase)
					{
						// Each collection item is written under its own type name as a non-root
						// element.
						p.DoWriteXml(xmlWriter, false);
					}
					xmlWriter.WriteEndElement();
					break;
				default:
					xmlWriter.WriteStartElement(propertyName);
					xmlWriter.WriteString(MapAisTypeToXmlString(aisType,propertyValue));
					xmlWriter.WriteEndElement();
					break;
			}

		}

		/// <summary>
		/// Reads the XML from the current placed XmlReader and tries to initiailize the model property
		/// with name <paramref name="propertyName"/> according to its value type.
		/// The view method is a reverse operation to the <see cref="MapAisTypeToXmlString"/> method!
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <param name="xmlReader">XmlReader instance.</param>
		//---------------------------------------------------------------------------------------------
		private void ImportXmlToProperty(string propertyName, XmlReader xmlReader)
		{
			bool nonEmpty;
			AisType valueType = GetPropertyValueType(propertyName);

			if (xmlReader.NodeType != XmlNodeType.Element && xmlReader.NodeType != XmlNodeType.Attribute)
			{
				// When the reader sits on whitespace or a comment, MoveToContent advances it to
				// the next content node. A reader already on an element or attribute stays put.
				xmlReader.MoveToContent();
			}

			if (xmlReader.NodeType == XmlNodeType.Element)
			{
				if (!xmlReader.LocalName.Equals(propertyName))
				{
					throw new ConfigurationModelException("XmlImport.UnsupportedPropertyName",new object[]{propertyName,xmlReader.LocalName});
				}

				if(xmlReader.IsEmptyElement)
				{
					// An empty element is converted from the empty string. This gives "" for
					// strings and an empty array for binary, but it throws for numeric, bool, Guid
					// and DateTime types.
					this[propertyName] = GetSystemInstanceFromAisType(valueType, string.Empty);
					return;
				}

				nonEmpty = false;
				while (xmlReader.Read())
				{
					switch(xmlReader.NodeType)
					{
						case XmlNodeType.Text:
							// Text nodes are converted one by one. Text split by a comment or
							// CDATA keeps only the last text node.
							this[propertyName] = GetSystemInstanceFromAisType(valueType, xmlReader.Value);
							nonEmpty = true;
							break;
						case XmlNodeType.EndElement:
							if (!nonEmpty)
							{
								this[propertyName] = GetSystemInstanceFromAisType(valueType, string.Empty);
							}
							return;
						case XmlNodeType.Element:
							// Value properties must hold only text. Any child element throws.
							throw new ConfigurationModelException("XmlImport.UnsupportedSubNodes",new object[]{propertyName});
					}
				}
				return;
			}
			if (xmlReader.NodeType == XmlNodeType.Attribute)
			{
				if (!xmlReader.LocalName.Equals(propertyName))
				{
					throw new ConfigurationModelException("XmlImport.UnsupportedPropertyName",new object[]{propertyName,xmlReader.LocalName});
				}

				// For an attribute node IsEmptyElement is always false, so this branch never runs.
				if(xmlReader.IsEmptyElement)
				{
					this[propertyName] = GetSystemInstanceFromAisType(valueType, string.Empty);
					return;
				}

				this[propertyName] = GetSystemInstanceFromAisType(valueType, xmlReader.Value);
				return;
			}
			throw new ConfigurationModelException("XmlImport.NoValidNodeFound");
		}



		/// <summary>
		/// Returns a system type instance from a given string <paramref name="xmlString"/>.
		/// The AisType <paramref name="aisType"/> value determines the value instance type.
		/// The view method is a reverse operation to the <see cref="MapAisTypeToXmlString"/> method!
		/// </summary>
		/// <param name="aisType">Property type.</param>
		/// <param name="xmlString">String to convert into instance</param>
		/// <returns></returns>
		//--------------------------------------------------------------------------------------------------
		private static object GetSystemInstanceFromAisType(AisType aisType, string xmlString)
		{
			if (xmlString == null)
			{
				return null;
			}

			switch(aisType)
			{
				case AisType.aisTypeBool:
					return XmlConvert.ToBoolean(xmlString);
				case AisType.aisTypeByte:
					return XmlConvert.ToByte(xmlString);
				case AisType.aisTypeDateTime:
					// "R" is the RFC1123 pattern, which has no fractional seconds. A DateTime
					// loses sub-second precision on the round trip through XML.
					return DateTime.ParseExact(xmlString, "R", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
				case AisType.aisTypeDecimal:
					return XmlConvert.ToDecimal(xmlString);
				case AisType.aisTypeDouble:
					return XmlConvert.ToDouble(xmlString);
				case AisType.aisTypeGuid:
					return XmlConvert.ToGuid(xmlString);
				case AisType.aisTypeInt16:
					return XmlConvert.ToInt16(xmlString);
				case AisType.aisTypeInt32:
					return XmlConvert.ToInt32(xmlString);
				case AisType.aisTypeInt64:
					return XmlConvert.ToInt64(xmlString);
				case AisType.aisTypeFloat:
					return XmlConvert.ToSingle(xmlString);
				case AisType.aisTypeBinary:
					return Convert.FromBase64String(xmlString);
				case AisType.aisTypeString:
					return xmlString;
				default:
					throw new ConfigurationModelException("XmlImport.NoConversionFromXmlString",new object[]{aisType});
			}
		}

		/// <summary>
		/// Maps a model property value from system type to XML supported string using the type 
		/// information contained inside the <paramref name="aisType"/> AisType. The view method is 
		/// a reverse operation to the <see cref="GetSystemInstanceFromAisType"/> method.
		/// </summary>
		/// <param name="aisType">Property value type.</param>
		/// <param name="param">Object to convert to string</param>
		/// <returns></returns>
		//------------------------------------------------------------------------------------------------
		private static string MapAisTypeToXmlString(AisType aisType, object param)
		{
			switch(aisType)
			{
				case AisType.aisTypeBool:
					return XmlConvert.ToString((bool)param);
				case AisType.aisTypeByte:
					return XmlConvert.ToString((byte)param);
				case AisType.aisTypeDateTime:
					DateTime dt = (DateTime)param;
					// "R" does not convert to UTC. It just formats the value with a GMT suffix, so
					// a local DateTime is written with its local clock reading.
					return dt.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
				case AisType.aisTypeDecimal:
					return XmlConvert.ToString((decimal)param);
				case AisType.aisTypeDouble:
					return XmlConvert.ToString((double)param);
				case AisType.aisTypeGuid:
					return XmlConvert.ToString((Guid)param);
				case AisType.aisTypeInt16:
					return XmlConvert.ToString((Int16)param);
				case AisType.aisTypeInt32:
					return XmlConvert.ToString((Int32)param);
				case AisType.aisTypeInt64:
					return XmlConvert.ToString((Int64)param);
				case AisType.aisTypeFloat:
					return XmlConvert.ToString((float)param);
				case AisType.aisTypeBinary:
					// Binary values are written as Base64 text, which FromBase64String reverses on
					// import.
					return Convert.ToBase64String((byte[])param);
				case AisType.aisTypeString:
					return (string)param;
				default:
					throw new ConfigurationModelException("XmlWrite.NoConversionToXmlString",new object[]{aisType});
			}
		}

		/// <summary>
		/// Maps the AIS type for an system type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		//--------------------------------------------------------------------------
		private static AisType MapSystemTypeToAisType(Type type)
		{
			if (typeof(string).Equals(type))
			{
				return AisType.aisTypeString;
			}
			if (typeof(Boolean).Equals(type))
			{
				return AisType.aisTypeBool;
			}
			if (typeof(Byte).Equals(type))
			{
				return AisType.aisTypeByte;
			}
			if (typeof(DateTime).Equals(type))
			{
				return AisType.aisTypeDateTime;
			}
			if (typeof(Decimal).Equals(type))
			{
				return AisType.aisTypeDecimal;
			}
			if (typeof(Double).Equals(type))
			{
				return AisType.aisTypeDouble;
			}
			if (typeof(Guid).Equals(type))
			{
				return AisType.aisTypeGuid;
			}
			if (typeof(Int16).Equals(type))
			{
				return AisType.aisTypeInt16;
			}
			if (typeof(Int32).Equals(type))
			{
				return AisType.aisTypeInt32;
			}
			if (typeof(Int64).Equals(type))
			{
				return AisType.aisTypeInt64;
			}
			if (typeof(float).Equals(type))
			{
				return AisType.aisTypeFloat;
			}
			if (typeof(byte[]).Equals(type))
			{
				return AisType.aisTypeBinary;
			}
			// IsSubclassOf excludes the base class itself. A property typed exactly as
			// ConfigurationModelPropertyBase or ConfigurationModelCollectionBase throws as
			// unsupported.
			if (type.IsSubclassOf(typeof(ConfigurationModelPropertyBase)))
			{
				return AisType.aisTypeObject;
			}
			if (type.IsSubclassOf(typeof(ConfigurationModelCollectionBase)))
			{
				return AisType.aisTypeCollection;
			}
			else
			{
				// Any other public property type, such as an enum, aborts the reflection for the
				// whole type, and the constructor throws. Exclude such properties with
				// ConfigExclude.
				throw new ConfigurationModelException("Reflection.UnsupportedType",new object[]{type.FullName});
			}
		}


		/// <summary>
		/// Initializes the property information and the list of know settings, which
		/// can be stored within the configuration model.
		/// The value will be cached and reused on further instance creations.
		/// </summary>
		/// <param name="configurationModelPropertyBase"></param>
		//------------------------------------------------------------------------------
		private static void InitializePropertyInfo(ConfigurationModelPropertyBase configurationModelPropertyBase)
		{
			Type type = configurationModelPropertyBase.GetType();

			Hashtable knownTypes;

			// The lock only covers this lookup. Two threads building the first instance of a type
			// may both reflect it, and the last writer's tables win.
			lock (knownTypes = ConfigurationModelPropertyBase.knownTypes)
			{
				configurationModelPropertyBase.properties = (Hashtable)knownTypes[type.FullName];
			}
			if (configurationModelPropertyBase.properties != null)
			{
				// knownPropertyNames is read outside the lock. It is filled under the same lock as
				// knownTypes, right after it.
				configurationModelPropertyBase.propertyNames = (string[])knownPropertyNames[type.FullName];
				return;
			}

			configurationModelPropertyBase.properties = new Hashtable();

			ArrayList propertyNames = new ArrayList();

			PropertyInfo[] pInfos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
  
			foreach(PropertyInfo pInfo in pInfos)
			{
				// Indexers are reflected under the name "Item" and are skipped together with
				// special-name properties. This keeps the class's own indexer out of the table.
				if (pInfo.IsSpecialName || pInfo.Name == "Item")
				{
					continue;
				}
				// A derived class that hides a base property with new yields two PropertyInfos
				// with the same name, which throws here.
				if (configurationModelPropertyBase.properties.ContainsKey(pInfo.Name))
				{
					throw new ConfigurationModelException("Reflection.PropertyAlreadyExists",new object[]{pInfo.Name, type.FullName});
				}

				object[] attrs = pInfo.GetCustomAttributes(true);
				bool excludeProperty = false;
				ConfigPropertyAttribute configAttribute = null;
				foreach(object attr in attrs)
				{
					if (attr is ConfigPropertyAttribute)
					{
						configAttribute = (ConfigPropertyAttribute)attr;
						continue;
					}
					if (attr is ConfigExcludeAttribute)
					{
						excludeProperty = true;
						// ConfigExclude wins no matter where it appears relative to
						// ConfigPropertyAttribute.
						break;
					}
				}

				if (excludeProperty)
				{
					continue;
				}

				Type propertyType = pInfo.PropertyType;
				// This mapping runs before any check for permanence. An unsupported type throws
				// even for a non-permanent property.
				AisType aisType = MapSystemTypeToAisType(propertyType);

				// Properties are permanent unless a ConfigPropertyAttribute says otherwise.
				bool isPermanent = true;
				if (configAttribute != null)
				{
					isPermanent = configAttribute.Permanent;
				}

				ConfigurationModelProperty property = new ConfigurationModelProperty(pInfo.Name, isPermanent, aisType, pInfo);
				configurationModelPropertyBase.properties.Add(property.Name, property);
				// Inserting at index 0 reverses the reflection order. XML elements are written in
				// that reversed order.
				propertyNames.Insert(0, property.Name);
			}

			configurationModelPropertyBase.propertyNames = (string[])propertyNames.ToArray(typeof(string));

			lock (knownTypes = ConfigurationModelPropertyBase.knownTypes) 
			{
				knownTypes[type.FullName] = configurationModelPropertyBase.properties;
				knownPropertyNames[type.FullName] = configurationModelPropertyBase.propertyNames;
			}
		}
		#endregion
	}
}
