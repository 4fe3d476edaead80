using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Controls.Diagram;
using LANSANIA.Transformation.UI.Data;
using System.Resources;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.UI.Helper.Comparer;
using LANSANIA.Transformation.UI.Helper;

namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Represents a control where the mappings may be defined.
	/// </summary>
	internal class MappingDiagram : System.Windows.Forms.UserControl, IMappingContainer
	{
		/// <summary>
		/// Set in DragEnter and read again in DragLeave and DragDrop, so the label colour is only
		/// restored when it was changed.
		/// </summary>
		private bool dragAllowed;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label newTargetLabel;
		private System.Windows.Forms.Panel diagramPanel;
		private System.Windows.Forms.Panel panel2;
		private Color oldAreaColor;
		private System.Resources.ResourceManager resources;

		/// <summary>
		/// Occurs when new mapping component is added.
		/// </summary>
		public event MappingComponentEventHandler MappingComponentAdded;
		/// <summary>
		/// Occurs when mapping component is removed.
		/// </summary>
		public event MappingComponentEventHandler MappingComponentRemoved;

		/// <summary>
		/// Creates an instance of the <see cref="MappingDiagram"/> class.
		/// </summary>
		public MappingDiagram()
		{
			resources = new System.Resources.ResourceManager(typeof(MappingDiagram));

			InitializeComponent();

			newTargetLabel.Text = resources.GetString("dropLabel.Text");
		}
		

		/// <summary>
		/// Disposing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}


		#region Private Methods

		#region Generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.newTargetLabel = new System.Windows.Forms.Label();
			this.diagramPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.newTargetLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(824, 56);
			this.panel1.TabIndex = 0;
			// 
			// newTargetLabel
			// 
			this.newTargetLabel.AllowDrop = true;
			this.newTargetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newTargetLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newTargetLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.newTargetLabel.Location = new System.Drawing.Point(0, 0);
			this.newTargetLabel.Name = "newTargetLabel";
			this.newTargetLabel.Size = new System.Drawing.Size(824, 56);
			this.newTargetLabel.TabIndex = 0;
			this.newTargetLabel.Text = "Drag and Drop Target Fields here";
			this.newTargetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.newTargetLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.newTargetLabel_DragEnter);
			this.newTargetLabel.DragLeave += new System.EventHandler(this.newTargetLabel_DragLeave);
			this.newTargetLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.newTargetLabel_DragDrop);
			// 
			// diagramPanel
			// 
			this.diagramPanel.AutoScroll = true;
			this.diagramPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.diagramPanel.Location = new System.Drawing.Point(0, 56);
			this.diagramPanel.Name = "diagramPanel";
			this.diagramPanel.Size = new System.Drawing.Size(824, 624);
			this.diagramPanel.TabIndex = 1;
			this.diagramPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.diagramPanel_Layout);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Silver;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 56);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(824, 1);
			this.panel2.TabIndex = 2;
			// 
			// MappingDiagram
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(255, 250, 235);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.diagramPanel);
			this.Controls.Add(this.panel1);
			this.Name = "MappingDiagram";
			this.Size = new System.Drawing.Size(824, 680);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Adds a new mapping component into the diagram.
		/// </summary>
		/// <param name="target">Target property.</param>
		/// <param name="sources">Source property.</param>
		/// <returns>An added mapping component.</returns>
		public IMappingComponent AddComponent(
			TransformationProperty target, TransformationProperty[] sources)
		{
			// Validation runs first, so a null target, a nested or document property, or a simple
			// target already mapped returns null instead of a component.
			if(ValidateForTarget(target))
			{
				if(!target.IsOfType(AisType.Collection))
				{
					return AddSimpleComponent(target, sources);
				}
				else
				{
					// A collection mapping takes at most one source; any sources after the first
					// are ignored.
					if(sources==null || sources.Length==0)
					{
						return AddCollectionComponent(target, null);
					}
					else
					{
						return AddCollectionComponent(target, sources[0]);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Adds a new mapping component without sources into the diagram.
		/// </summary>
		public IMappingComponent AddComponent(TransformationProperty target)
		{
			return AddComponent(target, new TransformationProperty[0]);
		}

		/// <summary>
		/// Adds a new mapping component with one source into the diagram.
		/// </summary>
		public IMappingComponent AddComponent(TransformationProperty target, TransformationProperty source)
		{
			return AddComponent(target, new TransformationProperty[] { source });
		}

		/// <summary>
		/// Validates whether the property can be added into the diagram.
		/// </summary>
		/// <param name="prop">Property to be validated.</param>
		/// <returns>
		/// <b>True</b> if the property can be added into the diagram, otherwise <b>false</b>.
		/// </returns>
		public bool ValidateForTarget(TransformationProperty prop)
		{
			// A simple target may appear only once in the diagram; collection targets are not
			// checked for duplicates here.
			return prop!=null && 
				prop.CollectionDepth==0 &&
				!prop.IsDocument && 
				prop.IsAisProperty && 
				!ContainsSimpleTargetProperty(prop);
		}

		/// <summary>
		/// Gets the id of the container.
		/// </summary>
		public string ContainerId
		{
			get
			{
				// The diagram is the root container and always reports the id "0"; assigned values
				// are discarded.
				return "0";
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets array of contained mapping components.
		/// </summary>
		public IMappingComponent[] MappingComponents
		{
			get
			{
				ArrayList al = new ArrayList();
				// The cast assumes every control on the diagram panel is a mapping component; any
				// other control throws here.
				foreach(IMappingComponent mc in diagramPanel.Controls)
				{
					al.Add(mc);
				}

				return (IMappingComponent[])al.ToArray(typeof(IMappingComponent));
			}
		}

		/// <summary>
		/// Gets the designer context.
		/// </summary>
		/// <remarks>
		/// This property is a convenient wrapper of <see cref="IDesignerForm.Context"/> property.
		/// </remarks>
		/// <seealso cref="IDesignerForm"/>
		public DesignerControlContext Context
		{
			get
			{
				// Only valid once the control sits on a form that implements IDesignerForm;
				// otherwise the cast fails.
				return ((IDesignerForm)ParentForm).Context;
			}
		}

		/// <summary>
		/// Finds a contained mapping component by its id.
		/// </summary>
		/// <param name="componentId">Component's id to search for.</param>
		/// <returns>
		/// <see cref="IMappingComponent"/> object if a component with the specified id
		/// exists in the diagram, otherwise <b>null</b> is returned.
		/// </returns>
		/// <seealso cref="IMappingComponent.ComponentId"/>
		public IMappingComponent FindComponent(string componentId)
		{
			// The search descends into nested containers, so ids of components inside collections
			// are found too.
			foreach(Control diagramControl in this.diagramPanel.Controls)
			{
				IMappingComponent mapComponent = diagramControl as IMappingComponent;

				if(mapComponent!=null)
				{
					if(mapComponent.ComponentId==componentId)
					{
						return mapComponent;
					}
				}

				IMappingContainer mapContainer = diagramControl as IMappingContainer;
				if(mapContainer!=null)
				{
					mapComponent = mapContainer.FindComponent(componentId);
					if(mapComponent!=null)
					{
						return mapComponent;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Updates controls height.
		/// </summary>
		/// <param name="heightDiff">Height difference.</param>
		public void UpdateHeight(int heightDiff)
		{
		}

		/// <summary>
		/// Adds a new mapping component into the mapping diagram.
		/// </summary>
		/// <param name="component">
		/// A <see cref="IMappingComponent"/> object to be added.
		/// </param>
		public void AddComponent(IMappingComponent component)
		{
			if(component!=null)
			{
				IMappingContainer mapContainer;
				Control mapControl = component as Control;

				// The site and remove handler are set before the control is added so the component
				// can already remove itself when shown.
				component.MappingSite = this;
				component.MappingComponentRemove+=new System.EventHandler(OnMappingComponentRemove);

				if(mapControl!=null)
				{
					// Docking to the top stacks components vertically in the order they are added.
					mapControl.Dock = DockStyle.Top;
					MapControlsArea.Controls.Add(mapControl);

					// The added event is raised before child container events are hooked, so
					// children added later are reported through the hooked handlers.
					PerformMappingComponentAdded(this, component);

					mapContainer = component as IMappingContainer;
					if(mapContainer!=null)
					{
						mapContainer.MappingComponentAdded+=
							new MappingComponentEventHandler(childContainer_MappingComponentAdded);
						mapContainer.MappingComponentRemoved+=
							new MappingComponentEventHandler(childContainer_MappingComponentRemoved);
					}
					
					// The new component is selected so it becomes the current item in the diagram.
					mapControl.Select();
				}
			}
		}

		/// <summary>
		/// Removes specified component from the mapping diagram.
		/// </summary>
		public void RemoveComponent(IMappingComponent component)
		{
			if(component==null)
			{
				return;
			}

			Control mapControl = component as Control;
			// Selection moves to the control just before the removed one; when the first is
			// removed, ind becomes -1 and nothing is selected.
			int ind = MapControlsArea.Controls.IndexOf(mapControl);
			ind--;

			if(ind>=0 && MapControlsArea.Controls.Count>ind)
			{
				MapControlsArea.Controls[ind].Select();
			}

			MapControlsArea.Controls.Remove(((Control)component));
			PerformMappingComponentRemoved(this, component);

			// Clearing the selection once the diagram is empty leaves no reference to a removed
			// component.
			if(((IMappingContainer)this).MappingComponents.Length==0)
			{
				Context.SelectedItem = null;
			}

			// The forward diagram is checked separately because its selection may still point at a
			// removed component.
			if(Context.ForwardDiagram.MappingContainer.MappingComponents.Length==0)
			{
				Context.ForwardDiagram.SelectedComponent = null;
			}

			// Child handlers are unhooked so a removed container no longer forwards events to this
			// diagram.
			IMappingContainer mapContainer = component as IMappingContainer;
			if(mapContainer!=null)
			{
				mapContainer.MappingComponentAdded-=
					new MappingComponentEventHandler(childContainer_MappingComponentAdded);
				mapContainer.MappingComponentRemoved-=
					new MappingComponentEventHandler(childContainer_MappingComponentRemoved);
			}
		}
	
		/// <summary>
		/// Searches for the specified component in the mapping diagram.
		/// </summary>
		/// <param name="component">A <see cref="IMappingComponent"/> object to search for.</param>
		/// <returns>
		/// <b>True</b> if the specified component is contained in the mapping diagram,
		/// otherwise <b>false</b> is returned.
		/// </returns>
		public bool ContainsComponent(IMappingComponent component)
		{
			return MapControlsArea.Controls.Contains((Control)component);
		}

		public IMappingComponent FindComponent(TransformationProperty target)
		{
			if(target!=null)
			{
				foreach(Control ctrl in diagramPanel.Controls)
				{
					// Matching is by property path, not by reference, so equal paths from
					// different property objects count as the same target.
					if(ctrl is SimpleMapControl && ((SimpleMapControl)ctrl).TargetItem.Property.Path == target.Path)
					{
						return ctrl as IMappingComponent;
					}
					else if(ctrl is CollectionControl && ((CollectionControl)ctrl).TargetCollection.Path == target.Path)
					{
						return ctrl as IMappingComponent;
					}
				}
			}

			return null;
		}

		#region Clear Diagram

		public void ClearDiagram()
		{
			// Controls are removed without raising the removed event or clearing code blocks.
			diagramPanel.Controls.Clear();
		}

		#endregion
		
		/// <summary>
		/// Sorts the components in the particular mapping panel.
		/// </summary>
		public void Sort()
		{
			// Sorting options come from the shared context so all diagrams use the same order; an
			// unknown sort type leaves the order unchanged.
			bool ascending = Context.SortAscending;
			ComponentSortType st = Context.ComponentSortType;

			MappingComponentComparer comparer;

			switch(st)
			{
				case ComponentSortType.ByFirstSourceCaption:
					comparer = new NameComparer(diagramPanel);
					((NameComparer)comparer).CompareSourceItems = true;
					comparer.Ascending = ascending;
					
					Sorter.Sort(diagramPanel, comparer);
					break;
				case ComponentSortType.ByTargetCaption:
					comparer = new NameComparer(diagramPanel);
					comparer.Ascending = ascending;

					Sorter.Sort(diagramPanel, comparer);
					break;
				case ComponentSortType.ByTreeStructure:
					comparer = new IndexComparer(diagramPanel);
					comparer.Ascending = ascending;

					Sorter.Sort(diagramPanel, comparer);
					break;
			}
		}

		/// <summary>
		/// Searches for specified target property.
		/// </summary>
		/// <param name="target">Target property to search for.</param>
		/// <param name="recursive">
		/// <b>Ture</b> if the search process should be recursive, <b>false</b> otherwise.
		/// </param>
		/// <returns>
		/// Returns array of mapping components which have the specified target property.
		/// </returns>
		public IMappingComponent[] SearchByTarget(TransformationProperty target, bool recursive)
		{
			TransformationProperty t;
			TransformationProperty[] s;

			ArrayList al = new ArrayList();
			foreach(IMappingComponent mc in MappingComponents)
			{
				mc.ExtractProperties(out t, out s);
				// Unlike FindComponent, this compares property references, not paths.
				if(t==target)
				{
					al.Add(mc);
				}

				if(mc is IMappingContainer)
				{
					if(recursive)
					{
						al.AddRange(((IMappingContainer)mc).SearchByTarget(target, true));
					}
				}
			}

			return (IMappingComponent[])al.ToArray(typeof(IMappingComponent));
		}
			
		/// <summary>
		/// Searches for specified source property.
		/// </summary>
		/// <param name="source">Source property to search for.</param>
		/// <param name="recursive">
		/// <b>Ture</b> if the search process should be recursive, <b>false</b> otherwise.
		/// </param>
		/// <returns>
		/// Returns array of mapping components which contain the specified source property.
		/// </returns>
		public IMappingComponent[] SearchBySource(TransformationProperty source, bool recursive)
		{
			TransformationProperty t;
			TransformationProperty[] s;

			ArrayList al = new ArrayList();
			foreach(IMappingComponent mc in MappingComponents)
			{
				mc.ExtractProperties(out t, out s);
				// The break adds a component at most once even if it lists the same source more
				// than once.
				foreach(TransformationProperty tp in s)
				{
					if(tp==source)
					{
						al.Add(mc);
						break;
					}
				}

				if(mc is IMappingContainer)
				{
					if(recursive)
					{
						al.AddRange(((IMappingContainer)mc).SearchBySource(source, true));
					}
				}
			}

			return (IMappingComponent[])al.ToArray(typeof(IMappingComponent));
		}

		/// <summary>
		/// Flushes selected components.
		/// </summary>
		public void FlushSelect()
		{
			foreach(Control c in diagramPanel.Controls)
			{
				if(c is SimpleMapControl)
				{
					((SimpleMapControl)c).TargetItem.ShowSelected(false);
				}

				if(c is CollectionControl)
				{
					((CollectionControl)c).FlushSelect();
				}
			}
		}

		#region Event Handlers

		private void diagramPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// The whole diagram, children included, is repainted after layout so links drawn
			// across components stay current.
			Invalidate(true);
		}

		private void newTargetLabel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only data in the "TargetField" format can be dropped; the same checks as
			// ValidateForTarget decide the result.
			dragAllowed = e.Data.GetDataPresent("TargetField");
			TransformationProperty prop = (TransformationProperty)e.Data.GetData("TargetField");
			
			dragAllowed = dragAllowed && 
				prop!=null && 
				prop.CollectionDepth==0 &&
				!prop.IsDocument && 
				prop.IsAisProperty;

			if(dragAllowed)
			{
				dragAllowed = !ContainsSimpleTargetProperty(prop);
			}
				
			if (dragAllowed)
			{
				e.Effect = e.AllowedEffect;

				// The current colour is kept so DragLeave or DragDrop can restore it.
				oldAreaColor = newTargetLabel.ForeColor;
				newTargetLabel.ForeColor = Color.DimGray;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void newTargetLabel_DragLeave(object sender, System.EventArgs e)
		{
			if(dragAllowed)
			{
				newTargetLabel.ForeColor = oldAreaColor;
			}
		}

		private void newTargetLabel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(dragAllowed)
			{
				newTargetLabel.ForeColor = oldAreaColor;
			}

			// The drop is handled only when DragEnter allowed it, so the property here has passed
			// the checks.
			TransformationProperty prop = (TransformationProperty)e.Data.GetData("TargetField");

			if(!prop.IsOfType(AisType.Collection))
			{
				SimpleMapControl cont = new SimpleMapControl(Context);

				SimpleMapControlItem target = new SimpleMapControlItem(cont, false);
				target.Property = prop;

				cont.TargetItem = target;

				AddComponent(cont);
				cont.Focus();
			}
			else
			{
				CollectionControl cont = new CollectionControl(Context);
				cont.TargetCollection = prop;

				AddComponent(cont);
				cont.Focus();
			}
		}

		#endregion
		#endregion
		#region Private Properties

		/// <summary>
		/// The text to be displayed in the drop area.
		/// </summary>
		private string TargetDropZoneText
		{
			get
			{
				return newTargetLabel.Text;
			}
			set
			{
				newTargetLabel.Text = value;
			}
		}

		/// <summary>
		/// Gets the control which represents an area on which all mapping
		/// controls are displayed. 
		/// </summary>
		private Control MapControlsArea
		{
			get
			{
				return diagramPanel;
			}
		}

		#endregion
		#region Private Class Methods

		#region IMappingContainer events

		private void OnMappingComponentRemove(object sender, System.EventArgs e)
		{
			// The remove request comes from the component itself, passed as sender.
			RemoveComponent((IMappingComponent)sender);

			// Ugly but fast way to update component-remove-menu-items.
			if(Parent.Parent.Parent is DesignerForm)
			{
				((DesignerForm)Parent.Parent.Parent).UpdateMappingMenuItems();
			}
		}

		private void PerformMappingComponentAdded(IMappingContainer container, IMappingComponent component)
		{
			if(MappingComponentAdded!=null)
			{
				MappingComponentAdded(this, new MappingComponentEventArgs(component, container));
			}
		}
		
		private void PerformMappingComponentRemoved(IMappingContainer container, IMappingComponent component)
		{
			// The code blocks of a removed component are dropped; simple mappings also lose their
			// criteria.
			Context.CodeBlockState.RemoveCodeBlock(component.ComponentId);

			if(component is SimpleMapControl)
			{
				Context.CodeBlockState.RemoveCriterias(component.ComponentId);
			}

			if(MappingComponentRemoved!=null)
			{
				MappingComponentRemoved(this, new MappingComponentEventArgs(component, container));
			}
		}
		
		private void childContainer_MappingComponentAdded(object sender, MappingComponentEventArgs e)
		{
			// Events from nested containers are forwarded, so listeners on the diagram see
			// additions at any depth.
			PerformMappingComponentAdded(e.Container, e.Component);
		}
		
		private void childContainer_MappingComponentRemoved(object sender, MappingComponentEventArgs e)
		{
			PerformMappingComponentRemoved(e.Container, e.Component);
		}
		#endregion
		#region Other

		private IMappingComponent AddSimpleComponent(
			TransformationProperty target, TransformationProperty[] sources)
		{
			if(!target.IsOfType(AisType.Collection))
			{
				SimpleMapControl cont = new SimpleMapControl(Context);

				SimpleMapControlItem scTarget = new SimpleMapControlItem(cont, false);
				scTarget.Property = target;

				cont.TargetItem = scTarget;

				AddComponent(cont);
				cont.Focus();

				// Sources are added after the control is placed on the diagram; a null array adds
				// no sources.
				if(sources!=null)
				{
					foreach(TransformationProperty tp in sources)
					{
						cont.AddSource(tp);
					}
				}
				
				return cont;
			}

			return null;
		}

		private IMappingComponent AddCollectionComponent(
			TransformationProperty target, TransformationProperty source)
		{
			if(target.IsOfType(AisType.Collection))
			{
				CollectionControl cont = new CollectionControl(Context);
				cont.TargetCollection = target;

				AddComponent(cont);
				cont.Focus();

				// The source collection is set after the control is placed on the diagram; a null
				// source leaves it unset.
				if(source!=null)
				{
					cont.SourceCollection = source;
				}
				
				return cont;
			}

			return null;
		}

		/// <summary>
		/// Returns whether the particular target property is already contained in some of the
		/// mappings.
		/// </summary>
		/// <param name="property">The simple target property to be checked for existence.</param>
		private bool ContainsSimpleTargetProperty(TransformationProperty property)
		{
			foreach(Control ctrl in diagramPanel.Controls)
			{
				SimpleMapControl s = ctrl as SimpleMapControl;
				if(s != null && s.TargetItem.Property.Path==property.Path)
				{
					return true;
				}
			}

			return false;
		}
	
		#endregion

	
		#endregion
	}
}
