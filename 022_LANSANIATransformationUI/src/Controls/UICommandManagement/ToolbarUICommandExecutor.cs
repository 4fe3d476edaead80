/*
 * Binds UICommands to ToolBarButtons. Enable, Check and Show map to Enabled, Pushed and Visible. A
 * click on the parent toolbar runs the command registered for the clicked button. Every item is
 * cast to ToolBarButton.
 */
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Summary description for ToolbarUICommandExecutor.
	/// </summary>
	internal class ToolbarUICommandExecutor : UICommandExecutor
	{
		public override void InstanceAdded(object item, UICommand cmd)
		{
			ToolBarButton toolbarButton =(ToolBarButton) item;
			ToolBarButtonClickEventHandler btnClick = new ToolBarButtonClickEventHandler(this.toolbar_ButtonClick);
			// Removing before adding keeps one handler per toolbar when several of its buttons are
			// added, since equal delegates (same target and method) match.
			toolbarButton.Parent.ButtonClick -= btnClick;
			toolbarButton.Parent.ButtonClick += btnClick;
			base.InstanceAdded (item, cmd);
		}
		
		public override void Enable(object item, bool bEnable)
		{
			ToolBarButton toolbarButton = (ToolBarButton) item;
			toolbarButton.Enabled = bEnable;
		}

		public override void Check(object item, bool bCheck)
		{
			ToolBarButton toolbarButton = (ToolBarButton) item;
			// The style is made a toggle first, because Pushed has a visible effect only on toggle
			// buttons.
			toolbarButton.Style = ToolBarButtonStyle.ToggleButton;
			toolbarButton.Pushed = bCheck;
		}

		public override void Show(object item, bool bVisible)
		{
			ToolBarButton toolbarButton = (ToolBarButton) item;
			toolbarButton.Visible = bVisible;
		}

		private void toolbar_ButtonClick(object sender,ToolBarButtonClickEventArgs args)
		{
			// The clicked button is mapped back to its registered command.
			UICommand cmd = GetUICommandForInstance(args.Button);
			cmd.Execute ();
		}
	}
}
