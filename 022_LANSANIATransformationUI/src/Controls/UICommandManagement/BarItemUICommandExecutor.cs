/*
 * Connects UI commands to Syncfusion bar items. It runs a bar item's command on click and maps the
 * enable, check and show calls onto the item's own properties; items must be BarItems.
 */
using System;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Adapts UI commands to the bar items of menus and toolbars.
	/// </summary>
	internal class BarItemUICommandExecutor : UICommandExecutor
	{
		public override void InstanceAdded(object item, UICommand cmd)
		{
			BarItem barItem = (BarItem)item;
			EventHandler handler = new EventHandler(barItem_Click);
			// Removing first keeps an item registered twice from running its command twice per
			// click, because delegates to the same method and target compare equal.
			barItem.Click -= handler;
			barItem.Click += handler;
			base.InstanceAdded(item, cmd);
		}

		public override void Enable(object item, bool bEnable)
		{
			((BarItem)item).Enabled = bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
			((BarItem)item).Checked = bCheck;
		}

		public override void Show(object item, bool bVisible)
		{
			((BarItem)item).Visible = bVisible;
		}

		private void barItem_Click(object sender, EventArgs args)
		{
			GetUICommandForInstance(sender).Execute();
		}
	}
}
