using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library.Forms.Wizard
{
	/// <summary>
	/// Buttons a wizard page enables (SetWizardButtons). Cancel is always available; a page
	/// without Next gets a disabled Next button. Finish, DisabledFinish and Close turn the Next
	/// button into the Finish (or Close) button, or add it beside Next where the page asks for both.
	/// </summary>
	[Flags]
	public enum WizardButton
	{
		None = 0,
		Disabled = None,
		DisabledNext = None,
		Next_Disabled = None,
		DisabledBack = None,
		Back = 1,
		Previous = Back,
		Next = 2,
		Finish = 4,
		DisabledFinish = 8,
		Cancel = 16,
		Close = 32,
	}

	/// <summary>
	/// A wizard window. The pages are the WizardPageBase controls added to it, shown one at a
	/// time: Next goes to the page whose Name the current page's OnWizardNext returns, or the
	/// following page for an empty name; Back goes to the page shown before. Finish ends with
	/// DialogResult.OK once the page's OnWizardFinish agrees, Cancel with DialogResult.Cancel.
	/// The pages share the values in Settings.
	/// </summary>
	public class WizardFormBase : Form
	{
		private Hashtable settings = new Hashtable();
		private ArrayList pages = new ArrayList();
		private Stack history = new Stack();
		private WizardPageBase currentPage;

		private Panel buttonPanel;
		private Button backButton;
		private Button nextButton;
		private Button finishButton;
		private Button cancelButton;

		public WizardFormBase()
		{
			buttonPanel = new Panel();
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 46;
			Label separator = new Label();
			separator.BorderStyle = BorderStyle.Fixed3D;
			separator.Dock = DockStyle.Top;
			separator.Height = 2;
			backButton = CreateButton(Resources.Common.ResourceManager.GetString("BackButton_Text"), new EventHandler(OnBackClick));
			nextButton = CreateButton(Resources.Common.ResourceManager.GetString("NextButton_Text"), new EventHandler(OnNextClick));
			finishButton = CreateButton(Resources.Common.ResourceManager.GetString("FinishButton_Text"), new EventHandler(OnFinishClick));
			cancelButton = CreateButton(Resources.Common.CancelButton_Text, new EventHandler(OnCancelClick));
			buttonPanel.Controls.AddRange(new Control[] { separator, backButton, nextButton, finishButton, cancelButton });
			Controls.Add(buttonPanel);

			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			CancelButton = cancelButton;
		}

		private Button CreateButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(75, 23);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			return button;
		}

		/// <summary>Values shared by the pages and with the node that opened the wizard.</summary>
		public Hashtable Settings
		{
			get { return settings; }
		}

		public WizardPageBase CurrentPage
		{
			get { return currentPage; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WizardPageBase page = e.Control as WizardPageBase;
			if (page == null)
				return;
			pages.Add(page);
			page.Visible = false;
			page.Dock = DockStyle.Fill;
			// In front of the button panel, so the page fills only the space above it.
			page.BringToFront();
			page.OnWizardButtonSet += new EventHandler(OnPageButtonsSet);
		}

		protected override void OnLoad(EventArgs e)
		{
			int width = 0, height = 0;
			foreach (WizardPageBase page in pages)
			{
				width = Math.Max(width, page.Width);
				height = Math.Max(height, page.Height);
			}
			ClientSize = new Size(width, height + buttonPanel.Height);
			int right = ClientSize.Width - 8;
			cancelButton.Location = new Point(right - 75, 12);
			nextButton.Location = new Point(right - 2 * 75 - 8, 12);
			backButton.Location = new Point(right - 3 * 75 - 8, 12);
			finishButton.Location = nextButton.Location;
			base.OnLoad(e);
			if (pages.Count > 0)
				ActivatePage((WizardPageBase) pages[0]);
		}

		/// <summary>Shows the page with the buttons it asks for.</summary>
		private void ActivatePage(WizardPageBase page)
		{
			if (currentPage != null)
				currentPage.Visible = false;
			currentPage = page;
			page.Visible = true;
			UpdateButtons(page.Flags);
			page.OnSetActive();
		}

		private void OnPageButtonsSet(object sender, EventArgs e)
		{
			if (sender == currentPage)
				UpdateButtons(currentPage.Flags);
		}

		private void UpdateButtons(WizardButton flags)
		{
			backButton.Enabled = (flags & WizardButton.Back) != 0 && history.Count > 0;
			bool finish = (flags & (WizardButton.Finish | WizardButton.DisabledFinish | WizardButton.Close)) != 0;
			bool next = (flags & WizardButton.Next) != 0;
			finishButton.Visible = finish;
			// A page that asks for Next and Finish together gets both, Next left of Finish.
			nextButton.Visible = !finish || next;
			nextButton.Left = finish && next ? finishButton.Left - 75 - 8 : finishButton.Left;
			backButton.Left = nextButton.Left - 75;
			nextButton.Enabled = next;
			finishButton.Enabled = (flags & (WizardButton.Finish | WizardButton.Close)) != 0;
			finishButton.Text = Resources.Common.ResourceManager.GetString((flags & WizardButton.Close) != 0 ? "CloseButton_Text" : "FinishButton_Text");
			AcceptButton = finish ? finishButton : nextButton;
		}

		private WizardPageBase FindPage(string name)
		{
			foreach (WizardPageBase page in pages)
			{
				if (page.Name == name)
					return page;
			}
			return null;
		}

		/// <summary>Goes on as the Next button does.</summary>
		public void PressNext()
		{
			if (currentPage == null || !currentPage.OnKillActive())
				return;
			string target = currentPage.OnWizardNext();
			WizardPageBase next;
			if (target == null || target.Length == 0)
			{
				int index = pages.IndexOf(currentPage) + 1;
				next = index < pages.Count ? (WizardPageBase) pages[index] : null;
			}
			else
				next = FindPage(target);
			if (next == null)
				return;
			history.Push(currentPage);
			ActivatePage(next);
		}

		/// <summary>Goes back as the Back button does.</summary>
		public void PressBack()
		{
			if (currentPage == null || history.Count == 0)
				return;
			string target = currentPage.OnWizardBack();
			WizardPageBase previous = (target == null || target.Length == 0) ? (WizardPageBase) history.Pop() : FindPage(target);
			if (previous != null)
				ActivatePage(previous);
		}

		/// <summary>Ends the wizard as the Finish button does, if the page agrees.</summary>
		public void PressFinish()
		{
			if (currentPage == null || !currentPage.OnKillActive() || !currentPage.OnWizardFinish())
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnBackClick(object sender, EventArgs e)
		{
			PressBack();
		}

		private void OnNextClick(object sender, EventArgs e)
		{
			PressNext();
		}

		private void OnFinishClick(object sender, EventArgs e)
		{
			PressFinish();
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
