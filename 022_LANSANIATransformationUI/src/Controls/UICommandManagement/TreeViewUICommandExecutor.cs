/*
 * Wires TreeView clicks to UICommands the same way as buttons: a click anywhere on the tree looks
 * up the tree's command through the base executor and runs it.
 */
using System;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// performs the UICommand managment for treeview.
	/// </summary>
	internal class TreeViewUICommandExecutor:UICommandExecutor
	{
		public override void InstanceAdded(object item, UICommand cmd)
		{
			TreeView tree = (TreeView)item;

			// Click 
			EventHandler handler = new EventHandler(treeView_Click);
			// Unsubscribing first stops a repeated InstanceAdded from making one click run the
			// command twice.
			tree.Click -= handler;
			tree.Click += handler;
        
			base.InstanceAdded(item, cmd);
		}

		public override void Enable(object item, bool bEnable)
		{
            TreeView tree = (TreeView)item;
			tree.Enabled = bEnable;
		}

		// Not supported since the TreeView doesn't have a checked state
		public override void Check(object item, bool bCheck)
		{
			TreeView tree = (TreeView)item;
		}

		public override void Show(object item, bool bVisible)
		{
			TreeView tree = (TreeView)item;
		}

		private void treeView_Click(object sender, EventArgs args)
		{
			UICommand command = GetUICommandForInstance(sender);
			command.Execute();
		}
	}
}
