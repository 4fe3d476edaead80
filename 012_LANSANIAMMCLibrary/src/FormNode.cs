using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// Scope node whose result pane is a control of type controlType (given the node through
	/// ISnapinLink.ContextNode), or, in the message view, messageTitle and messageText with icon.
	/// </summary>
	public class FormNode : ScopeNode
	{
		protected Type controlType;
		protected string messageText = "";
		protected string messageTitle = "";
		protected IconIdentifier icon = IconIdentifier.IDI_NONE;
		private Control form;

		public FormNode(SnapinBase snapin) : base(snapin) {}

		public event NodeNotificationHandler OnSelectScopeEvent
		{
			add { events.AddHandler(OnSelectScopeKey, value); }
			remove { events.RemoveHandler(OnSelectScopeKey, value); }
		}

		public event NodeNotificationHandler OnDeselectScopeEvent
		{
			add { events.AddHandler(OnDeselectScopeKey, value); }
			remove { events.RemoveHandler(OnDeselectScopeKey, value); }
		}

		/// <summary>
		/// The form is created once and kept while the node lives; the message view is built anew
		/// each time from the current texts.
		/// </summary>
		public override Control GetResultView()
		{
			if (ViewMode == ViewMode.Message || controlType == null)
				return CreateMessageView();

			if (form == null || form.IsDisposed)
			{
				form = (Control) Activator.CreateInstance(controlType);
				ISnapinLink link = form as ISnapinLink;
				if (link != null)
					link.ContextNode = this;
			}
			return form;
		}

		private Control CreateMessageView()
		{
			Panel panel = new Panel();
			panel.BackColor = SystemColors.Window;
			PictureBox picture = new PictureBox();
			picture.Location = new Point(12, 12);
			picture.Size = new Size(32, 32);
			picture.Image = GetIcon(icon);
			Label title = new Label();
			title.Location = new Point(56, 12);
			title.AutoSize = true;
			title.Font = new Font(panel.Font, FontStyle.Bold);
			title.Text = messageTitle;
			Label text = new Label();
			text.Location = new Point(56, 36);
			text.Size = new Size(480, 120);
			text.Text = messageText;
			panel.Controls.AddRange(new Control[] { picture, title, text });
			return panel;
		}

		private static Image GetIcon(IconIdentifier id)
		{
			switch (id)
			{
				case IconIdentifier.IDI_ERROR_LARGE: return SystemIcons.Error.ToBitmap();
				case IconIdentifier.IDI_WARNING_LARGE: return SystemIcons.Warning.ToBitmap();
				case IconIdentifier.IDI_INFORMATION_LARGE: return SystemIcons.Information.ToBitmap();
				case IconIdentifier.IDI_SLogo95Box: return SystemIcons.WinLogo.ToBitmap();
				case IconIdentifier.IDI_SWin95Machine: return SystemIcons.Application.ToBitmap();
			}
			return null;
		}
	}
}
