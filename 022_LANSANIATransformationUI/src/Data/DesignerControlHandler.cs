/*
 * Keeps the designer's two property trees, their property panels and the forward mapping diagram
 * in step. Init stores the context and subscribes to each tree's AfterSelect event and to the
 * mapping container's added and removed events. A tree selection pushes the selected node's Tag,
 * as a TransformationProperty, into the matching panel. A mapping change refreshes its destination
 * in the right tree and each non-null source in the left tree.
 */
using System;

using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Controls;

namespace LANSANIA.Transformation.UI.Data
{
	internal class DesignerControlHandler
	{
		private DesignerControlContext context;

		public DesignerControlHandler(DesignerControlContext context)
		{
			// Handlers are attached here, and each further Init call adds another set of
			// subscriptions on top.
			this.Init(context);
		}

		public void Init(DesignerControlContext context)
		{
			this.context = context;

			context.LeftTree.Tree.AfterSelect += new EventHandler(this.LeftTree_AfterNodeSelect);
			context.RightTree.Tree.AfterSelect += new EventHandler(this.RightTree_AfterNodeSelect);
			context.ForwardDiagram.MappingContainer.MappingComponentAdded += new MappingComponentEventHandler(MappingContainer_MappingComponentAdded);
			context.ForwardDiagram.MappingContainer.MappingComponentRemoved += new MappingComponentEventHandler(MappingContainer_MappingComponentRemoved);
		}

		private void LeftTree_AfterNodeSelect(object sender, EventArgs e)
		{
			if (context.LeftTree.Tree.SelectedNode != null)
			{
				// The "as" cast yields null when the Tag holds something else, so such nodes clear
				// the panel, as no selection does.
				context.LeftProperties.Property = context.LeftTree.Tree.SelectedNode.Tag as TransformationProperty;
			}
			else
			{
				context.LeftProperties.Property = null;
			}
		}

		private void RightTree_AfterNodeSelect(object sender, EventArgs e)
		{
			if (context.RightTree.Tree.SelectedNode != null)
			{
				context.RightProperties.Property = context.RightTree.Tree.SelectedNode.Tag as TransformationProperty;
			}
			else
			{
				context.RightProperties.Property = null;
			}
		}

		private void MappingContainer_MappingComponentAdded(object sender, MappingComponentEventArgs e)
		{
			TransformationProperty dest = null;
			TransformationProperty[] deps = null;

			// The component reports its destination property and the properties it reads from
			// through the two out parameters.
			e.Component.ExtractProperties(out dest, out deps);
	
			// On add the destination is marked as mapped outright, while removal recomputes its
			// state through UpdatePropertyState instead.
			context.RightTree.MarkPropertyAsMapped(dest);	

			// A null dependency array and null entries inside it are both skipped.
			if (deps != null)
			{
				foreach(TransformationProperty source in deps)
				{
					if (source != null)
					{
						context.LeftTree.UpdatePropertyState(source);
					}
				}
			}
		}

		private void MappingContainer_MappingComponentRemoved(object sender, MappingComponentEventArgs e)
		{
			TransformationProperty dest = null;
			TransformationProperty[] deps = null;

			e.Component.ExtractProperties(out dest, out deps);
	
			context.RightTree.UpdatePropertyState(dest);	

			if (deps != null)
			{
				foreach(TransformationProperty source in deps)
				{
					if (source != null)
					{
						context.LeftTree.UpdatePropertyState(source);
					}
				}
			}
		}
	}
}
