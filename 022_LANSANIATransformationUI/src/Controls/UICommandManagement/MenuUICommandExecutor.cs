/*
 * Connects WinForms MenuItem objects to UICommand objects through the UICommandExecutor base. Each
 * registered item gets a Click handler that looks up its command and runs it. Enable, check and
 * show requests are passed straight to the item's own properties.
 */
using System;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	internal class MenuUICommandExecutor : UICommandExecutor
	{
		#region Implementation

        public override void InstanceAdded(object item, UICommand cmd)
        {
            // Every method here casts item to MenuItem, so any other type throws
            // InvalidCastException.
            MenuItem mnuItem = (MenuItem)item;

            mnuItem.Click += new EventHandler(menuItem_Click);
            base.InstanceAdded (item, cmd);
        }

		public override void Enable(object item, bool bEnable)
		{
			MenuItem mnuItem = (MenuItem)item;

			mnuItem.Enabled = bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
			MenuItem mnuItem = (MenuItem)item;

			mnuItem.Checked = bCheck;
		}

		public override void Show(object item, bool bVisible)
		{
			MenuItem mnuItem = (MenuItem)item;

			mnuItem.Visible = bVisible;
		}

        private void menuItem_Click(object sender, EventArgs e)
        {
            // Looks up the command from the base-class mapping built in InstanceAdded, so one
            // handler serves every menu item.
            UICommand cmd = GetUICommandForInstance(sender);

            cmd.Execute ();
        }
		#endregion
	}
}
