using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter.Integration.UI;

namespace LANSANIA.MMC.Library.Forms
{
	using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

	/// <summary>
	/// Property sheet dialog that can be called when there is a need to modify properties
	/// of MMC object attached to this property sheet.
	/// 
	/// Properties are groupped into standalone property pages and pages are represented on the screen
	/// as tabs of the tab control
	/// 
	/// Control itself is plain and allows to hosdt any windows forms that subclasses 
	/// IPropertyPage interface (hence inherits from UserControl). 
	/// </summary>
	public class PropertySheet : System.Windows.Forms.Form
	{
		/// <summary>
		/// Log manager
		/// </summary>
		private LogManager logManager;

		/// <summary>
		/// Static settings which are carried over from the parent MMC object to child TabPages through
		/// IPropertyPage.ConvertData method.
		/// </summary>
		private Hashtable settings;

		#region Controls

		/// <summary>
		/// OK button control
		/// </summary>
		private Button btnOk;
		/// <summary>
		/// Cancel button control
		/// </summary>
		private Button btnCancel;
		/// <summary>
		/// Apply button control
		/// </summary>
		private Button btnApply;
		/// <summary>
		/// Tabcontrol which is aggregated inside property sheeet dialog
		/// </summary>
		private PropertySheetTabControl tabControl;

		#endregion

		/// <summary>
		/// Type of the property page to be selected initially
		/// </summary>
		private Type currentPageType;

		/// <summary>
		/// Collection of the pages
		/// </summary>
		private PropertyPageList pages;

		/// <summary>
		/// Flag to identify if some method (e.g. FakeClose) have already closed this form (refer to 
		/// OnClosing method)
		/// </summary>
		private bool closed;

		#region Events

		/// <summary>
		/// Close event
		/// </summary>
		private event EventHandler closeEvent;
		/// <summary>
		/// Apply event
		/// </summary>
		private event EventHandler applyEvent;
		/// <summary>
		/// Cancel event
		/// </summary>
		private event EventHandler cancelEvent;

		/// <summary>
		/// On Action Error Raised event
		/// </summary>
		public event PropertySheetActionErrorRaisedHandler PropertySheetActionErrorRaised;

		/// <summary>
		/// Class for Action Error event arguments
		/// </summary>
		public class PropertySheetActionErrorRaisedArgs: System.EventArgs
		{
			private Exception exception;
			private String message = String.Empty;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="message"></param>
			/// <param name="exception"></param>
			public PropertySheetActionErrorRaisedArgs(String message, Exception exception)
			{
				this.message = message;
				this.exception = exception;
			}
			/// <summary>
			/// Message
			/// </summary>
			public String Message { get { return this.message; } }
			/// <summary>
			/// Exception
			/// </summary>
			public Exception Exception { get { return this.exception; } }
		}

		/// <summary>
		/// Delegate for Apply Error EventHandler
		/// </summary>
		public delegate void PropertySheetActionErrorRaisedHandler(object sender, PropertySheetActionErrorRaisedArgs e);


		#endregion

		private string helpFile = "";
		private string helpLink = "";

		/// <summary>
		/// Public constructor that creates instance of the object with default settings
		/// </summary>
		public PropertySheet()
		{
			logManager = Resources.Res.LogManager;
			pages = new PropertyPageList();
			settings = new Hashtable();

			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = null;
			ShowInTaskbar = false;
			MaximizeBox = false;
			MinimizeBox = false;

			closed = false;
			
			InitializeComponent();

			// Show the wait cursor while the sheet is being built up.
			Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Pages that comprise this property sheet
		/// </summary>
		public PropertyPageList Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// Flag to make sure that Close event is executed once only
		/// </summary>
		public bool IsClosed
		{
			get { return closed; }
		}
		/// <summary>
		/// Backward compatibility getter
		/// </summary>
		[Obsolete("Use the correctly named property 'IsClosed' instead.")]
		public bool isClosed
		{
			get { return closed; }
		}

		/// <summary>
		/// Type of the page that is to be displayed in the property sheet by defualt
		/// </summary>
		public Type PageType
		{
			get { return currentPageType; }
			set { currentPageType = value; }
		}

		/// <summary>
		/// Log manager
		/// </summary>
		public LogManager LogManager
		{
			get { return logManager; }
		}

		/// <summary>
		/// Settings
		/// </summary>
		public Hashtable Settings
		{
			get { return settings; }
		}

		/// <summary>
		/// Path to the programs help file
		/// </summary>
		public string HelpFile
		{
			get
			{
				return helpFile;
			}
			set
			{
				helpFile = value;
			}
		}

		/// <summary>
		/// Partial path to the programs help file
		/// </summary>
		public string HelpLink
		{
			get
			{
				return helpLink;
			}
			set
			{
				helpLink = value;
			}
		}

		/// <summary>
		///  Event to subscribe to receive notification when PropertySheet has being closed
		///  (either explicitly by the caller or due to OK/Cancel button being pressed)
		/// </summary>
		public event EventHandler OnCloseEvent
		{
			add
			{
				closeEvent += value;
			}
			remove
			{
				closeEvent -= value;
			}
		}

		/// <summary>
		/// Event that is raised when OK/Apply buttton is pressed
		/// </summary>
		public event EventHandler OnApplyEvent
		{
			add
			{
				applyEvent += value;
			}
			remove
			{
				applyEvent -= value;
			}
		}

		/// <summary>
		/// Event thats report about Cancel button being pressed
		/// </summary>
		public event EventHandler OnCancelEvent
		{
			add
			{
				cancelEvent += value;
			}
			remove
			{
				cancelEvent -= value;
			}
		}

		/// <summary>
		/// Displays Update Property Sheet in a dialog form with Apply Button is default inactive
		/// </summary>
		public void ShowDialog()
		{
			ShowDialog(false, null);
		}

		/// <summary>
		/// Displays Update Property Sheet in a dialog form
		/// </summary>
		/// <param name="activateApply"></param>
		public void ShowDialog(bool activateApply)
		{
			ShowDialog(activateApply, null);
		}

		/// <summary>
		/// Displays Update Property Sheet in a dialog form
		/// </summary>
		/// <param name="activateApply">Allow Apply Button to be initially active</param>
		/// <param name="parent"></param>
		public void ShowDialog(bool activateApply, Control parent)
		{
			// An empty sheet would have no selected tab, and later code indexes pages by the
			// selected index.
			if( pages.Count == 0 ) { throw new ApplicationException( "No property pages to display provided" ); }
			// Clearing the controls lets the sheet be rebuilt if ShowDialog is called again.
			Controls.Clear();

			// The width starts at 240 so that the three 75 pixel buttons with their 5 pixel gaps
			// always fit. The sheet takes the largest width and the largest height of any page.
			int formWidth = 240, formHeight = 0;

			foreach(PropertyPage page in pages)
			{
				// The page's control has to exist before its size is read.
				page.CreateControl();
				if(page.Size.Width > formWidth) { formWidth = page.Size.Width; }
				if(page.Size.Height > formHeight) { formHeight = page.Size.Height; }
			}
			
			tabControl = new PropertySheetTabControl();
			
			foreach(PropertyPage page in pages)
			{
				tabControl.TabPages.Add(page.CreateTabPage(settings));
				page.OnInitializeContent();
				// Each page can enable Apply and ask for a tab switch through these events. A
				// second ShowDialog adds the handlers again.
				page.OnActivateApplyEvent += new EventHandler(OnActivateApplyButton);
				page.OnPageChangeRequestEvent += new EventHandler(OnPageChangeRequest);
				page.ApplyActivated = activateApply;
			}

			tabControl.Location = new Point(4, 5);
			// Lets the current page's validation veto a tab change.
			tabControl.OnSelectedIndexChangingEvent += new CheckValidation(OnTabPageChanging);
			tabControl.OnTabPageChangedEvent += new EventHandler(OnTabPageChanged);
			tabControl.TabIndex = 0;
			Controls.Add(tabControl);
			// Need this to ensure that the locations are updated correctly.
			IntPtr handle = tabControl.Handle; 
			// Calculate size of the tab page
			formHeight += tabControl.Location.Y + tabControl.ItemSize.Height;
			// Example: tallest page 300, Y offset 5, tab strip 20 gives a tab control 325 pixels
			// high.
			tabControl.Size = new Size(formWidth, formHeight);

			formHeight += 15;

			btnApply = new Button();
			btnApply.Size = new Size(75,23);
			// The buttons are laid out right to left: Apply is right-aligned at the 4 pixel
			// margin, then Cancel and OK each sit 5 pixels further left.
			btnApply.Location = new Point(formWidth - btnApply.Width + 4, formHeight);
			btnApply.Text = Resources.Common.ApplyButton_Text ;
			btnApply.Enabled = activateApply;
			btnApply.TabIndex = 3;
			btnApply.FlatStyle = FlatStyle.System;
			btnApply.Name = "btnApply";
			btnApply.Click += new EventHandler(onApplyClick);
			Controls.Add(btnApply);
            
			btnCancel = new Button();
			btnCancel.Size = new Size(75, 23);
			btnCancel.Location = new Point(btnApply.Location.X - btnCancel.Width - 5, formHeight);
			btnCancel.Text = Resources.Common.CancelButton_Text ;
			btnCancel.Click += new EventHandler(onCancelClick);
			btnCancel.TabIndex = 2;
			btnCancel.FlatStyle = FlatStyle.System;
			btnCancel.Name = "btnCancel";
			Controls.Add(btnCancel);

			btnOk = new Button();
			btnOk.Size = new Size(75,23);
			btnOk.Location = new Point(btnCancel.Location.X - btnOk.Width - 5, formHeight);
			btnOk.Text = Resources.Common.OkButton_Text ;
			btnOk.TabIndex = 1;
			btnOk.FlatStyle = FlatStyle.System;
			btnOk.Name = "btnOk";
			btnOk.Click += new EventHandler(onOkClick);
			Controls.Add(btnOk);

			// The Closing handler runs cancel logic on any close that did not go through
			// FakeClose.
			Closing += new CancelEventHandler(PropertySheet_Closing);

			formHeight += btnOk.Height;
			ClientSize = new Size(formWidth + 8, formHeight + 5);
			// Enter triggers OK and Esc triggers Cancel, so the keyboard uses the same validation
			// paths as the buttons.
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			
			// Show the help button in the caption bar.
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			HelpRequested += new System.Windows.Forms.HelpEventHandler(PropertySheet_HelpRequested);

			if (currentPageType != null)
			{
				// This runs after the tab control exists, because PageChangeRequest reads its
				// selected index. The preset type is used once and then cleared.
				PageChangeRequest(currentPageType);
				currentPageType = null;
			}

			// Show the form.
			logManager.Append(LogLevel.Debug, String.Format("Opening a property sheet for {0} with {1} pages", Text, pages.Count));
			
			Cursor = Cursors.Default;
			base.ShowDialog(parent);
		}

		/// <summary>
		/// Switch selected tab
		/// </summary>
		/// <param name="pageType"></param>
		public void PageChangeRequest(Type pageType)
		{
			// The current page must validate before the switch. If it fails, the selection stays
			// where it is.
			PropertyPage page = pages[tabControl.SelectedIndex];

			// Validate current page and transfer control to the one which is requested
			try
			{
				if(page.ValidateData() == true)
				{
					foreach(PropertyPage searchPage in pages)
					{
						// A null pageType, or a type that matches no page, leaves the selection
						// unchanged.
						if((pageType != null) && searchPage.ControlType.Equals(pageType))
						{
							if(searchPage.TabPage != null)
							{
								tabControl.SelectedTab = searchPage.TabPage;
							}
							
							currentPageType = null;
							return;
						}
					}
				}
			}
			catch(Exception exception)
			{
				logManager.Append(exception, String.Format("Error on page switch event for page {0}", page.ToString()));
				MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnValidate_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on page switch event for page {0}", page.ToString()),exception));
			}
		}

		/// <summary>
		/// Simulate closing of the form when OK/Cancel button is pressed
		/// </summary>
		public void FakeClose()
		{
			// The flag must be set before Close so that the Closing handler does not run the
			// cancel path again.
			closed = true;
			Close();
		}

		/// <summary>
		/// Raises the Action Error event.
		/// </summary>
		/// <param name="e">A PropertySheetActionErrorRaisedArgs that contains the event data.</param>
		protected virtual void OnPropertySheetActionErrorRaised(PropertySheetActionErrorRaisedArgs e) 
		{
			if (this.PropertySheetActionErrorRaised != null)
			{
				this.PropertySheetActionErrorRaised(this, e);
			}
		}

		/// <summary>
		/// Called when cancel button is pressed
		/// </summary>
		public virtual void CancelPropertySheet()
		{
			// Unlike the Cancel button handler, exceptions from page OnCancel are not caught here,
			// and the cancel event is not raised.
			DialogResult = DialogResult.Cancel;

			// Notify all panels to cancel their actions
			foreach(PropertyPage page in pages)
			{
				page.OnCancel();
			}
            
			FakeClose();
		}
	    
		#region Private

		/// <summary>
		/// Called when tab permits selected index to be changed
		/// </summary>
		/// <returns></returns>
		private bool OnTabPageChanging()
		{
			// Returning false blocks the tab change. An exception during validation also blocks
			// it.
			PropertyPage page = pages[tabControl.SelectedIndex];

			try
			{
				return page.ValidateData();
			}
			catch(Exception exception)
			{
				logManager.Append(exception, String.Format("Error on page validate event for page {0}", page.ToString()));
				MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnValidate_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on page validate event for page {0}", page.ToString()),exception));
			}
			return false;
		}

		/// <summary>
		/// Called when tab selection is changed
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		private void OnTabPageChanged(object o, EventArgs e)
		{
			// Every page is notified, not only the newly selected one, and a failure on one page
			// does not stop the others.
			foreach(PropertyPage page in pages)
			{
				try
				{
					page.OnPageChanged();
				}
				catch(Exception exception)
				{
					logManager.Append(exception, String.Format("Error on page change event for page {0}", page.ToString()));
					MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnValidate_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on page change event for page {0}", page.ToString()),exception));
				}
			}
		}

		/// <summary>
		/// Called when OK button is pressed
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		private void onOkClick(object o, EventArgs e)
		{
			PropertyPage page = pages[tabControl.SelectedIndex];
			
			// Validate current page and apply changes to all pages
			try
			{
				if(page.ValidateData() == true)
				{
					DialogResult = DialogResult.OK;
					// Apply runs only if there are unapplied changes. The OK button is passed as
					// the sender, so onApplyClick skips validating the page a second time.
					if(btnApply.Enabled == true)
					{
						onApplyClick(o, e);       
						// Apply stays enabled only when applying failed, so the dialog remains open.
						if(btnApply.Enabled == true)
						{
							DialogResult = DialogResult.None;
							return;
						}
					}
					FakeClose();

					if (closeEvent != null)
					{
						// The close event fires after the form has been closed, with the index of
						// the tab selected at that moment.
						closeEvent(this, new ButtonClickEventArgs(tabControl.SelectedIndex));
					}
				}
			}
			catch(PropertySheetMessageException propertySheetMessageException)
			{
				MessageBox.Show(propertySheetMessageException.Message, Resources.Common.Exception_InformationOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
			catch(PropertySheetException propertySheetException)
			{
				MessageBox.Show(propertySheetException.Message, Resources.Common.Exception_WarningOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// Setting DialogResult to None keeps the modal dialog open so the user can correct
				// the input and try again.
				DialogResult = DialogResult.None;
				btnApply.Enabled = true;
				ReactivateApplyOnCurrentPage();
			}
			catch(Exception exception)
			{
				logManager.Append(exception, String.Format("Error on OK button event for page {0}", page.ToString()));
				MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnApply_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on OK button event for page {0}", page.ToString()),exception));

				DialogResult = DialogResult.None;
				btnApply.Enabled = true;
				ReactivateApplyOnCurrentPage();
			}
		}

		/// <summary>
		/// Called when Cancel button is pressed
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		private void onCancelClick(object o, EventArgs e)
		{
			// Notify all panels to cancel their actions
			foreach(PropertyPage page in pages)
			{
				try
				{
					// Each page is cancelled separately, so one failing page does not stop the
					// others from being cancelled.
					page.OnCancel();
				}
				catch(Exception exception)
				{
					logManager.Append(exception, String.Format("Error on Cancel button event for page {0}", page.ToString()));
					MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnCancel_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on Cancel button event for page {0}", page.ToString()),exception));
				}
			}
			// The form is closed before the cancel event fires. Any exception other than
			// PropertySheetException from a cancel handler is not caught.
			FakeClose();

			if (cancelEvent != null)
			{
				try
				{
					cancelEvent(this, new ButtonClickEventArgs(tabControl.SelectedIndex));
				}
				catch(PropertySheetException propertySheetException)
				{
					MessageBox.Show(propertySheetException.Message, Resources.Common.Exception_WarningOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Called when apply button is pressed
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		private void onApplyClick(object o, EventArgs e)
		{
			// To support legacy applications,
			// we need to check if the user clicked ok
			// and validate all pages

			Cursor = Cursors.WaitCursor;

			PropertyPage page = pages[tabControl.SelectedIndex];

			// Validate current page and apply changes to all pages
			try
			{
				bool validateData = true;
				bool hitOk = false;
				// The sender's Name is used to tell OK clicks apart from direct Apply clicks. OK
				// has already validated the page.
				if (o is Button)
					hitOk = ((Button)o).Name == "btnOk";
				
				if (hitOk == false)
				{
                    validateData = page.ValidateData();
				}

				if(validateData == true)
				{
					// Apply is disabled and the apply event fires only after every activated page
					// has applied without throwing.
					SendApplyToAll();
					btnApply.Enabled = false;

					if (applyEvent != null)
					{
						applyEvent(this, new ButtonClickEventArgs(tabControl.SelectedIndex));
					}
				}
			}
			catch(PropertySheetMessageException propertySheetMessageException)
			{
				MessageBox.Show(propertySheetMessageException.Message, Resources.Common.Exception_InformationOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
			catch(Exception exception)
			{
				logManager.Append(exception, String.Format("Error on Apply button event for page {0}", page.ToString()));
				MessageBox.Show(String.Format(Resources.Common.Exception_ErrorOnApply_Text), Resources.Common.Exception_ErrorOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				OnPropertySheetActionErrorRaised(new PropertySheetActionErrorRaisedArgs(String.Format("Error on Apply button event for page {0}", page.ToString()),exception));
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Called by child page if it wants to notify page that Apply Button should be
		/// activated
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		private void OnActivateApplyButton(object o, EventArgs e)
		{
			if(btnApply != null)
			{
				btnApply.Enabled = true;
			}
		}

		/// <summary>
		/// Called when child window issues page change request
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected void OnPageChangeRequest(object sender, EventArgs args)
		{
			Type pageType = ((PageChangeRequestEventArgs)args).PageType;
			PageChangeRequest(pageType);
		}

		/// <summary>
		/// Called when its time for us to close - destroy fake close
		/// Note that, if this fake close hasn't be called we know that's it's the
		/// user using system buttons (e.g. top right X)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PropertySheet_Closing(object sender, CancelEventArgs e)
		{
			// Closing without FakeClose, for example with the caption bar X, is handled as Cancel.
			// Mono raises Closing already when OK sets DialogResult, before the pages applied.
			if (!closed && DialogResult != DialogResult.OK)
			{
				onCancelClick(sender, e);
			}
		}
        
		/// <summary>
		/// Method that is called when help request comes in
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void PropertySheet_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// A page that implements IHelpProvider overrides the sheet's help file and link.
			PropertyPage page = pages[tabControl.SelectedIndex];
			UserControl mainControl = page.MainControl;

			// Default to the property sheet settings
			string nameOfHelpFile = helpFile;
			string nameOfHelpLink = HelpLink;

			if(mainControl is IHelpProvider)
			{
				// Get the help file and help link from the current page.
				// The search order for the help file is:
				//   1) Look for the file name.  If it exists, use this.
				//   2) Attempt to use the Main Help File.
				nameOfHelpFile = ((IHelpProvider)mainControl).GetHelpFile;
				// If the page's help path does not exist, the same file name is looked up in the
				// directory of the sheet's help file.
				if(System.IO.File.Exists(nameOfHelpFile) == false && String.IsNullOrEmpty(helpFile) == false)
				{
					nameOfHelpFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(helpFile), System.IO.Path.GetFileName(((IHelpProvider)mainControl).GetHelpFile));
				}
				nameOfHelpLink = ((IHelpProvider)mainControl).GetHelpLink;
			}

			// It's possible that the above has changed this back to empty, if we're
			// using the help link to handle this (rather than the help file).
			if(nameOfHelpFile == String.Empty)
			{
				// An empty help file is only logged, and ShowHelp is still attempted.
				logManager.Append(LogLevel.Warning, String.Format("No help file provided for  {0}", page.ToString()), "MMC");
			}
            
			try
			{
				if(nameOfHelpLink != String.Empty)
				{
					Help.ShowHelp(this, nameOfHelpFile, nameOfHelpLink);
				}
				else
				{
					Help.ShowHelp(this, nameOfHelpFile);
				}
			}
			catch(Exception exception)
			{
				logManager.Append(exception, String.Format("Help can't be opened {0}", page.ToString()), "MMC");
			}
		}

		/// <summary>
		/// Flushes changes to all pages by invoking 'OnApply' method
		/// </summary>
		private void SendApplyToAll()
		{
			foreach(PropertyPage page in pages)
			{
				// Only pages with pending changes are applied, and each flag is cleared so that a
				// later Apply does not apply the page again.
				if(page.ApplyActivated == true)
				{
					// If one page throws, the pages after it are not applied.
					page.OnApply();
					page.ApplyActivated = false;
				}
			}
		}

		/// <summary>
		/// Called from onOK method after warning message box is displayed
		/// </summary>
		private void ReactivateApplyOnCurrentPage()
		{
			foreach(PropertyPage page in pages)
			{
				// If we havent called apply for that page, allow the user to do so again
				// reset flag
				page.ActivateApply();
				// Every page is marked as pending again, including pages already applied, so the
				// next OK or Apply sends OnApply to all of them.
				page.ApplyActivated = true;
			}
		}

		#endregion

		#region Windoesw Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertySheet));
			this.SuspendLayout();
			// 
			// PropertySheet
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "PropertySheet";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
