/*
 * Writes the mapping components of the forward diagram in the designer context as flat "Component"
 * elements under a given XML node, and reports progress through status events. SaveToXml scans the
 * top-level components, raising one status update per component, and notes which ones are
 * containers. It then writes the top-level components, followed by the direct children of each
 * container, all as siblings under the same node. AddXml handles the two component kinds it
 * recognises and writes nothing for any other kind.
 */
using System;
using LANSANIA.Adapter.Data.Definition;
using System.Collections;
using System.IO;

using System.Xml;

using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Data.Serialization;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	/// <summary>
	/// Provides functionality to serialize a components collection to an xml node
	/// </summary>
	internal class ComponentsWriter : IStatusProvider {
	
	
		#region Members

		/// <summary>
		/// Supplies the forward diagram whose MappingContainer holds the components to save.
		/// </summary>
		private DesignerControlContext context;
	
		#endregion

		#region IStatusProvider Members

		public event StatusEventHandler StatusUpdated;
		public event EventHandler Finished;

		#region Event
		private void PerformFinished()
		{
			if (Finished != null) 
			{
				Finished(this, EventArgs.Empty);
			}
		}

		private void PerformStatusUpdated(StatusEventArgs e)
		{
			if (StatusUpdated != null) 
			{
				StatusUpdated(this, e);
			} // if
		}
		#endregion

		#endregion

		#region Constructor

		public ComponentsWriter(DesignerControlContext context)
		{
			this.context = context;
		}

		#endregion

		#region MethodsRegion

		/// <summary>
		/// Progress is reported while scanning, before any XML is written. For 3 components, it
		/// reports totals of 3 with states 0, 1, 2 and 3. Only one level of containers is expanded:
		/// containers nested inside a container's children are not descended into.
		/// </summary>
		public void SaveToXml(XmlNode componentsNode) 
		{
			ArrayList containers = new ArrayList();
			IMappingComponent[] components = context.ForwardDiagram.MappingContainer.MappingComponents;

			this.PerformStatusUpdated(new StatusEventArgs("Saving Components...", components.Length, 0));

			int state = 1;

			foreach(IMappingComponent component in components) 
			{
                // Containers are written after all top-level components, so their children follow
                // them in document order.
                if(component is IMappingContainer) 
                {
					containers.Add((IMappingContainer)component);
				}

				this.PerformStatusUpdated(new StatusEventArgs("Saving Component " + component.ComponentId, components.Length, state));

				state += 1;
			}

			WriteComponents(components, componentsNode);

			foreach(IMappingContainer container in containers) 
			{
				WriteComponents(container.MappingComponents, componentsNode);
			}
		}


		private void WriteComponents(IMappingComponent[] components, XmlNode componentsNode) 
		{
			foreach(IMappingComponent component in components) 
			{
				AddXml(component, componentsNode);
			}
		}


		/// <summary>
		/// A SimpleMapControl check comes first, so a component that is also a CollectionControl is
		/// written as a simple map. For a constant source, the value goes in attributes and the
		/// constant's name goes in the inner text. For a property source, its path goes in the
		/// inner text together with its functoid.
		/// </summary>
		private void AddXml(IMappingComponent component, XmlNode componentsNode) 
		{
			XmlDocument doc = componentsNode.OwnerDocument;
			SimpleMapControl control;
			CollectionControl collection;

			AisPropertyType adPropDef;
			object tmp = null;
			
			control     = component as SimpleMapControl;
			collection  = component as CollectionControl;

			if(control != null) 
			{
				XmlElement componentElement = doc.CreateElement("Component");
				componentElement.SetAttribute("id", control.ComponentId);
				componentElement.SetAttribute("ref", control.MappingSite.ContainerId);
				componentElement.SetAttribute("target", control.TargetItem.Property.Path);
				componentElement.SetAttribute("transformationType", control.TransformationType.ToString());
				componentsNode.AppendChild(componentElement);

				TransformationProperty[] sources = control.GetSourceItems();
				XmlElement sourcesElement = doc.CreateElement("Sources");
				componentElement.AppendChild(sourcesElement);
			
				foreach(TransformationProperty ad in sources) 
				{
					XmlElement sourceElement = doc.CreateElement("Source");

					if(ad.IsConstant) 
					{
						sourceElement.SetAttribute("type", "Constant");

						adPropDef = (AisPropertyType)ad.Type;
						tmp       = adPropDef.DefaultValue;

						// DateTime defaults are converted to UTC and formatted with the invariant
						// RFC1123 pattern ("R"). Other values use their own ToString.
						if (!(tmp is DateTime)) 
						{
							sourceElement.SetAttribute("value", tmp.ToString());
						} 
						else 
						{
							sourceElement.SetAttribute("value", ((DateTime)tmp).ToUniversalTime().ToString("R", System.Globalization.CultureInfo.InvariantCulture));
						} // if

						sourceElement.SetAttribute("valueType", ((AisPropertyType)ad.Type).ValueType.ToString());

						sourceElement.InnerText = ad.Name;
					} 
					else 
					{
						sourceElement.InnerText = ad.Path;

						sourceElement.SetAttribute("type", "Property");
						sourceElement.SetAttribute("functoid", ad.Functoid);
					}
					sourcesElement.AppendChild(sourceElement);
				}
			} 
			else if(collection != null) 
			{
				// Collections are always written with ref "0" and a Direct transformation type.
				XmlElement collectionElement = doc.CreateElement("Component");
				collectionElement.SetAttribute("id", collection.ComponentId);
				collectionElement.SetAttribute("ref", "0");
				collectionElement.SetAttribute("target", collection.TargetCollection.Path);
				collectionElement.SetAttribute("transformationType", TransformationType.Direct.ToString());
				componentsNode.AppendChild(collectionElement);

				// The Sources element is written even when there is no source collection, in which
				// case it stays empty.
				XmlElement sourcesElement = doc.CreateElement("Sources");
				collectionElement.AppendChild(sourcesElement);

				if(collection.SourceCollection != null) 
				{
					XmlElement mappablepropertyElement = doc.CreateElement("Source");
					mappablepropertyElement.SetAttribute("filter", "");
					mappablepropertyElement.InnerText = collection.SourceCollection.Path;

					sourcesElement.AppendChild(mappablepropertyElement);
				}
			}
		}
		#endregion
	}
}
