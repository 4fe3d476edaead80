/*
 * Binds WinForms Buttons to UICommands: adding a button wires its Click so that a click looks up
 * the button's command and executes it, and Enable and Show map onto the button's Enabled and
 * Visible.
 */
using System;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Summary description for ButtonUICommand.
	/// </summary>
	internal class ButtonUICommandExecutor : UICommandExecutor
	{
		public override void InstanceAdded(object item, UICommand cmd)
		{
			Button aButton = (Button) item;

			// Click 
			EventHandler aHandler = new EventHandler(button_Click);
			// Removing before adding leaves one subscription if the same button is added again,
			// since delegates to the same method on the same executor compare equal.
			aButton.Click -= aHandler;
			aButton.Click += aHandler;
            
			base.InstanceAdded(item, cmd);
		}

		public override void Enable(object item, bool bEnable)
		{
			Button aButton = (Button) item;
            

			aButton.Enabled = bEnable;
		}

		// Not supported since Button doesn't have a checked state
		public override void Check(object item, bool bCheck)
		{
            
		}

		public override void Show(object item, bool bVisible)
		{
			Button aButton = (Button) item;
			aButton.Visible = bVisible;
		}

		private void button_Click(object sender, EventArgs args)
		{
			UICommand aCommand = GetUICommandForInstance(sender);
			aCommand.Execute();
		}
	}
}
