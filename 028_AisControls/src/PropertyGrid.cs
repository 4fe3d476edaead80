/*
 * Shows parts of a report control's XML document as a table of PropertyGridItem entries. OnLoad
 * finds the IReportControl by ID and subscribes to DataChanged, whose handler calls DataBind.
 * DataBind picks a root element, either the document element or the node selected by Property, and
 * calls CreateControlHierarchy. CreateControlHierarchy builds default items from that element when
 * none were declared and gives every item a reference back to this grid. Render writes a table and
 * lets each item render its own part.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using AisControls.Data.Collections;
using AisControls.Base;
using AisControls.Data;
using AisControls.Helpers;
using AisControls.ErrorHandling;
using AisControls.Designer;

namespace AisControls
{
	[ToolboxData("<{0}:PropertyGrid runat=server></{0}:PropertyGrid>")]
	[System.Drawing.ToolboxBitmap( typeof(AisControls.PropertyGrid), "PropertyGrid.ico")]
	[ParseChildren(true,"PropertyGridItems")]
	[Designer(typeof(PropertyGridDesigner))]
	[PersistChildren(false)]	
	public class PropertyGrid : Control
	{
		#region Instance Member Variables
		private string _property = null;
		private string _reportControl = null;
        private IReportControl iReportControl = null;
        /// <summary>
        /// Items declared as inner default content in markup; when empty at bind time they are
        /// generated from the root element.
        /// </summary>
        private PropertyGridItemCollection propertyGridItems = null;
        /// <summary>
        /// Chosen in each DataBind and exposed to items through the internal RootXmlElement
        /// property.
        /// </summary>
        private XmlElement rootXmlElement;
		#endregion
		#region Properties

			[Category( "Data" )]
			public string Property {
				get { return _property; }
				set { _property = value; }
			}

			[Category("Data")]
			public string ReportControl {
				get { return _reportControl; }
				set { _reportControl = value; }
			}

			/// <summary>
			/// Created on first access so markup parsing and the generation code always have a
			/// collection to fill.
			/// </summary>
			[PersistenceMode(PersistenceMode.InnerDefaultProperty),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			NotifyParentProperty(true)]
			public PropertyGridItemCollection PropertyGridItems  {
				get	{	
					if (propertyGridItems == null) 						
						propertyGridItems = new PropertyGridItemCollection();					
					return propertyGridItems; 
				}								
			}

            internal XmlElement RootXmlElement
            {
                get { return rootXmlElement; }
            }

		#endregion

		#region event Handlers
			/// <summary>
			/// Only ReportControl is required; Property may stay null, in which case the whole
			/// document is shown.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad (e);
				if (_reportControl == null)
					throw new Exception("ReportControl must be set for PropertyGrid " + this.ID.ToString() + ".");				
				// Page.FindControl searches the page's naming container, so the report control
				// must be reachable by its ID from there.
				iReportControl = Page.FindControl(_reportControl) as IReportControl;
				if (iReportControl == null)
					throw new Exception("DataProvider " + _reportControl + " not found in PropertyGrid " + this.ID.ToString() + ".");
				iReportControl.DataChanged +=new EventHandler(this.iReportControl_DataChanged);
			}

            /// <summary>
            /// The flag is not cleared here, so a grid already built in this request does not
            /// rebuild on a later DataChanged.
            /// </summary>
            private void iReportControl_DataChanged(object sender, EventArgs e)
            {
                DataBind();  
            }
		#endregion
		#region Class Members
		/// <summary>
		/// Generated items are one header item named after the root element, then one item per
		/// child whose type attribute lacks "aisdata:". Declared items are kept as they are, and in
		/// both cases every item gets this grid as its PropertyGrid.
		/// </summary>
		protected virtual void CreateControlHierarchy()
		{									
			// Create the Hierarchy manually if not already defined by the PropertyGridItems
			if (propertyGridItems == null || propertyGridItems.Count == 0)
			{
				propertyGridItems = new PropertyGridItemCollection();
				// The root element chosen in DataBind supplies the header and the child names.
				XmlNodeList xmlNL = rootXmlElement.SelectNodes(".");
				// The first generated item carries only a Header, the name of the root element.
				PropertyGridItem propertyGridItem = new PropertyGridItem();
				// The root element is null when Property matches nothing, so a Property with no
				// match throws here.
				propertyGridItem.Header = xmlNL.Item(0).Name;
				this.propertyGridItems.Add(propertyGridItem);
				// Every child node must carry a "type" attribute in the XML Schema namespace. A
				// node without one, or a non-element node without attributes, throws when its
				// value is read.
				XmlNodeList children = xmlNL.Item(0).ChildNodes;
				if (children != null)
				{
					foreach (XmlNode nChild in children)
					{
                        string type = Convert.ToString( nChild.Attributes.GetNamedItem("type", "http://www.w3.org/2001/XMLSchema").Value );
                        // Children typed with the "aisdata:" prefix get no item; all others become
                        // an item named after the element.
                        if (type.IndexOf("aisdata:") == -1 )
                        {
                            propertyGridItem = new PropertyGridItem();
                            propertyGridItem.Property = nChild.Name;
                            this.propertyGridItems.Add(propertyGridItem);
                        } 
					}
				}
			}
			// The back reference lets each item reach the grid, including RootXmlElement, when it
			// renders.
			foreach (PropertyGridItem propertyGridItem in propertyGridItems )
				propertyGridItem.PropertyGrid = this;
			
		}		
		
        /// <summary>
        /// Builds the items once per request, guarded by ChildControlsCreated.
        /// </summary>
        public override void DataBind()
        {
            //only call this method if no childcontrols were created
            if (ChildControlsCreated)
                return;
            base.OnDataBinding(EventArgs.Empty);
            // Clear any existing controls
            this.Controls.Clear();
            // With Property null the document element is used; otherwise Property is an XPath
            // expression, and the node it selects is cast to XmlElement.
            if (this._property == null)
                this.rootXmlElement = iReportControl.XmlAisDocument.DocumentElement;
            else
                this.rootXmlElement = (XmlElement)iReportControl.XmlAisDocument.SelectSingleNode(this.Property);
			
            // Runs even when the XPath matched nothing, leaving the root element null.
            CreateControlHierarchy();
			
            ChildControlsCreated = true;
        }
		
		/// <summary>
		/// Renders only the declared or generated items, inside a table with zero cellpadding and
		/// cellspacing; child controls are not rendered.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			writer.AddAttribute("cellpadding", "0");
			writer.AddAttribute("cellspacing", "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			foreach (PropertyGridItem item in PropertyGridItems)
				item.Render(writer);
			writer.RenderEndTag();
		}
		#endregion

	}
}
