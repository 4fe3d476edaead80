using System;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Definition.Models.Base
{
	/// <summary>
	/// Derives from <see cref="LANSANIA.Server.Definition.Models.Base.ConfigurationModelPropertyBase"/>.
	/// This class represents any configuration model, which contains a parameterless Name property.
	/// </summary>
	[Serializable]
	public abstract class NamedConfigurationModelBase : ConfigurationModelPropertyBase
	{
		#region Member Variables

		/// <summary>
		/// Configuration model name.
		/// </summary>
		private string name;
		
		#endregion
		
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		//---------------------------------------------------------------------
		protected NamedConfigurationModelBase()
		{
			// Name starts empty rather than null, so GetPath and path lookups see a string.
			name = string.Empty;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		//---------------------------------------------------------------------
		protected NamedConfigurationModelBase(string typCaption) : base(typCaption)
		{
			name = string.Empty;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Configuration model name.
		/// </summary>
		//--------------------------------------------------------------------
		public string Name
		{
			get { return name; }
			// Intern(string) returns null for null, so Name may still become null through this
			// setter.
			set { name = Intern(value); }
		}
		#endregion

		#region Distinct Non-Virtual Methods
		
		/// <summary> 
		/// Gets the child configuration model, defined by the path <paramref name="path"/> and 
		/// the separator sign, which separates the different levels inside the path.
		/// 
		/// The tree model nodes, which are configuration models themselves and which are not collections,
		/// should be referenced by their configuration model property name and the ConfigurationModelCollectionBase
		/// derived elements should be referenced by their contained element instances names.
		/// 
		/// i.e. TagNetwork(PlcNetwork).DataServer(MainServer).DataLink(FieldBus)
		/// is referring to the FieldBus-DataLink instance!
		/// </summary>
		/// <param name="path">Path to the child element.</param>
		/// <param name="separator">Path level separator.</param>
		/// <returns></returns>
		//-------------------------------------------------------------------------------------------
		public ConfigurationModelBase GetChild(string path, char separator)
		{
			// Each segment is one step. An empty path gives one empty segment, which matches no
			// property and returns null.
			string[] levels = path.Split(separator);
			ConfigurationModelBase model = this;

			for(int i = 0; i < levels.Length; i++)
			{
				if (model is ConfigurationModelPropertyBase)
				{
					string key = levels[i];
					ConfigurationModelPropertyBase p = (ConfigurationModelPropertyBase)model;

					if(!p.HasProperty(key))
					{
						return null;
					}

					// A property that holds a non-model value yields null through the as cast,
					// which stops the walk with null.
					model = p[key] as ConfigurationModelBase;
				}

				else if (model is ConfigurationModelCollectionBase)
				{
					// This cast assumes every collection met along the path is named. An unnamed
					// collection type throws InvalidCastException.
					model = ((NamedConfigurationModelCollectionBase)model).FindDocumentWithName(levels[i]);
				}
				
				if (model == null)
				{
					return null;
				}
			}
			return model;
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
		public override bool HasProperty(string propertyName)
		{
			// Name is backed by a field and is served here, because this class handles it by name
			// itself instead of through the reflected table.
			switch (propertyName)
			{
				case "Name":
					return true;
				default:
					return base.HasProperty(propertyName);
			}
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
		//------------------------------------------------------------------------------
		protected override bool IsPropertyPermanent(string propertyName)
		{
			// Name is always treated as permanent.
			switch (propertyName)
			{
				case "Name":
					return true;
				default:
					return base.IsPropertyPermanent(propertyName);
			}
		}

		/// <summary>
		/// Gets the value type of the property with name <paramref name="propertyName"/>.
		/// </summary>
		/// <param name="propertyName">Property name.</param>
		/// <returns></returns>
		//------------------------------------------------------------------------------------
		protected override AisType GetPropertyValueType(string propertyName)
		{
			switch (propertyName)
			{
				case "Name":
					return AisType.aisTypeString;
				default:
					return base.GetPropertyValueType(propertyName);
			}
		}


		/// <summary>
		/// Gets the value of the property with name <paramref name="propertyName"/>.
		/// Throws an ConfigurationModelException if no such property exists.
		/// </summary>
		/// <param name="propertyName">Property name, which can be get.</param>
		/// <returns></returns>
		//--------------------------------------------------------------------------------------
		protected override object GetPropertyValue(string propertyName)
		{
			// Name bypasses the reflected table, so GetPath with "Name" and GetChild work on it.
			switch (propertyName)
			{
				case "Name":
					return Name;
				default:
					return base.GetPropertyValue(propertyName);
			}
		}

		/// <summary>
		/// Sets the value <paramref name="value"/> of the property with name <paramref name="propertyName"/>.
		/// Throws an ConfigurationModelException if no such property exists.
		/// </summary>
		/// <param name="propertyName">Property name, which can be set.</param>
		/// <param name="value">Property value to set.</param>
		//-----------------------------------------------------------------------------------------------------
		protected override void SetPropertyValue(string propertyName, object value)
		{
			switch (propertyName)
			{
				case "Name":
					Name = (string)value;
					return;
				default:
					base.SetPropertyValue(propertyName, value);
					return;

			}
		}
		#endregion
	}
}
