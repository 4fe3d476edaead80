using System;
using System.Xml;

using LANSANIA.Transformation.UI.Data.Serialization;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	/// <summary>
	/// Responsible for serializing <see cref="FieldMask"/>s on to an existing XmlNode
	/// </summary>
	internal class FieldMaskWriter : IStatusProvider 
	{
		private DesignerControlContext context;
	
		public FieldMaskWriter(DesignerControlContext context)
		{
			this.context = context;
		}
        
		#region IStatusProvider events and Methods
		public event StatusEventHandler StatusUpdated;
		public event EventHandler Finished;

		#region Event
		private void PerformFinished()
		{
			if (Finished != null) 
			{
				Finished(this, EventArgs.Empty);
			} // if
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

		#region Save FieldMasks
		/// <summary>
		/// Serializes the fieldmask state of the <see cref="DesignerControlContext"/>
		/// </summary>
		/// <param name="node">the <see cref="XmlNode"/> where the fieldmasks should
		/// be serialized</param>
		public void Serialize(XmlNode node)
		{
			XmlDocument doc = node.OwnerDocument;
				
			XmlElement   maskElement;
			XmlElement   maskComponentsElement;
			XmlAttribute propertyAttrib;
			XmlAttribute nameAttrib;
			XmlAttribute defaultAttrib;

			// The masks are grouped by property key; a key with no masks writes no element but
			// still advances the progress count.
			string[] properties = context.FieldMaskState.GetPropertyKeys();
			int totalProps = properties.Length;

			this.PerformStatusUpdated(new StatusEventArgs("Saving Fieldmasks... ", totalProps, 0));
			int state = 1;
				
			foreach (string propertyKey in properties) 
			{
				foreach (FieldMask fm in context.FieldMaskState.GetMasks(propertyKey)) 
				{
					// create FieldMask Element and Attributes
					maskElement          = doc.CreateElement("FieldMask");
					maskComponentsElement= doc.CreateElement("FieldMaskComponents");
					
					propertyAttrib = doc.CreateAttribute("property");
					nameAttrib     = doc.CreateAttribute("name");
					defaultAttrib  = doc.CreateAttribute("isDefault");

					propertyAttrib.Value = propertyKey;
					nameAttrib.Value     = fm.Name;
					// Written with bool.ToString, giving "True" or "False", which bool.Parse in
					// Deserialize accepts back.
					defaultAttrib.Value  = fm.IsDefault.ToString();
					
					// append attributes
					maskElement.Attributes.Append(propertyAttrib);
					maskElement.Attributes.Append(nameAttrib);
					maskElement.Attributes.Append(defaultAttrib);

					// append FieldMaskComponents to FieldMask
					maskElement.AppendChild(maskComponentsElement);
					node.AppendChild(maskElement);
					
					foreach (FieldMaskComponent c in fm.Components) 
					{
						this.SerializeFieldMaskComponent(maskComponentsElement, c);
					}		
				} // foreach FieldMask

				// Progress is reported once per property key, not once per mask, so the count
				// matches totalProps taken from GetPropertyKeys.
				this.PerformStatusUpdated(new StatusEventArgs("Saving Fieldmasks for " + propertyKey, totalProps, state));
				state++;
			} // foreach property
		}

		/// <summary>
		/// Serializes a single <see cref="FieldMaskComponent"/> on a given
		/// <see cref="XmlNode"/>
		/// </summary>
		/// <param name="node">the <see cref="XmlNode"/> where the component should
		/// be serialized</param>
		/// <param name="component">the <see cref="FieldMaskComponent"/> which should
		/// be serialized</param>
		private void SerializeFieldMaskComponent(XmlNode node, FieldMaskComponent component) {
			XmlDocument doc = node.OwnerDocument;
			XmlElement componentElement = doc.CreateElement("FieldMaskComponent");
			componentElement.SetAttribute("name", component.Name);
			// Positions are written with the current culture's int formatting and read back with
			// Int32.Parse, so both ends use the same culture.
			componentElement.SetAttribute("from", component.FromPosition.ToString());
			componentElement.SetAttribute("to",   component.ToPosition.ToString());
			componentElement.SetAttribute("format", component.Format);
			node.AppendChild(componentElement);
		}
		#endregion

		#region Load FieldMasks
		/// <summary>
		/// Deserializes a given <see cref="XmlNode"/> containing <see cref="FieldMask"/>
		/// information.
		/// </summary>
		/// <param name="node">the <see cref="XmlNode"/> containing the <see cref="FieldMask"/>
		///  information</param>
		public void Deserialize(XmlNode node)
		{
			FieldMask   result;
			string      property;
			// Each child node is expected to be one FieldMask, so the progress total is the child
			// count.
			int             totalProps   = node.ChildNodes.Count;
			
			this.PerformStatusUpdated(new StatusEventArgs("Reading Fieldmasks ...", totalProps, 0));
			int state = 1;
			
			if (node.ChildNodes.Count > 0) 
			{
				// Every child is cast to XmlElement, so a comment or whitespace node under the
				// mask node throws an InvalidCastException.
				foreach (XmlElement fmNode in node.ChildNodes) 
				{
					// A missing attribute makes the indexer return null, and reading Value then
					// throws a NullReferenceException.
					property = fmNode.Attributes["property"].Value;
					
					result = new FieldMask();
					result.Name = fmNode.Attributes["name"].Value;
					result.IsDefault = bool.Parse(fmNode.Attributes["isDefault"].Value);
					
					// read FieldMaskComponents
					this.DeserializeFieldMaskComponents(fmNode.FirstChild, result.ComponentList);

					this.context.FieldMaskState.AddMask(property, result);

					this.PerformStatusUpdated(new StatusEventArgs("Reading Fieldmask " + result.Name, totalProps, state));
					state++;
				}
			}
			// This final update always reports 1 of 1, even when the node had no children, so
			// listeners see the load as complete.
			this.PerformStatusUpdated(new StatusEventArgs("Reading Fieldmask... ", 1, 1));
		}

		/// <summary>
		/// Deserializes a given <see cref="XmlNode"/> containing <see cref="FieldMaskComponent"/>
		/// information and adds it to the given <see cref="System.Collections.ArrayList"/>
		/// </summary>
		/// <param name="node">the <see cref="XmlNode"/> containing the 
		/// <see cref="FieldMaskComponent"/> information</param>
		/// <param name="componentList">The <see cref="System.Collections.ArrayList"/> which is to hold the
		/// <see cref="FieldMaskComponent"/> information</param>
		private void DeserializeFieldMaskComponents(XmlNode node, System.Collections.ArrayList componentList) 
		{
			string name;
			int from, to;
			string format;
			
			// A FieldMaskComponents element with no children adds nothing to the list and leaves
			// an empty mask.
			foreach (XmlElement componentNode in node.ChildNodes) 
			{
				name   = componentNode.Attributes["name"].Value;
				from   = Int32.Parse(componentNode.Attributes["from"].Value);
				to     = Int32.Parse(componentNode.Attributes["to"].Value);
				format = componentNode.Attributes["format"].Value;
			
				componentList.Add(new FieldMaskComponent(name, from, to, format));
			}
		}
		#endregion
	}
}
