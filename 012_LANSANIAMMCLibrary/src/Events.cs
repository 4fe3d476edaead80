using System;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.Library
{
	/// <summary>Arguments of the node notifications (OnDeleteEvent, OnSelectScopeEvent, ...).</summary>
	public class NodeEventArgs : EventArgs
	{
	}

	public delegate void NodeNotificationHandler(object sender, NodeEventArgs args);

	/// <summary>Handler of a context menu command: the menu item and the node it was chosen on.</summary>
	public delegate void MenuCommandHandler(object item, BaseNode node);

	/// <summary>Passed to BaseNode.OnWizardPageClosed/OnWizardPageCanceled: the wizard that ended.</summary>
	public class WizardPageEventArgs : EventArgs
	{
		private WizardFormBase wizard;

		public WizardPageEventArgs(WizardFormBase wizard)
		{
			this.wizard = wizard;
		}

		public WizardFormBase Wizard
		{
			get { return wizard; }
		}
	}

	/// <summary>
	/// Implemented by the control a FormNode shows in the result pane; the node sets itself as
	/// ContextNode when it creates the control.
	/// </summary>
	public interface ISnapinLink
	{
		BaseNode ContextNode { get; set; }
	}

	/// <summary>A column of a ScopeHeaderNode's result list.</summary>
	public class MMCColumnHeader
	{
		private string title;
		private ColumnHeaderFormat format;
		private int width;

		public MMCColumnHeader(string title, ColumnHeaderFormat format, int width)
		{
			this.title = title;
			this.format = format;
			this.width = width;
		}

		public string Title { get { return title; } }
		public ColumnHeaderFormat Format { get { return format; } }
		public int Width { get { return width; } }
	}
}
