namespace LANSANIA.Adapter.Integration.UI
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using LANSANIA.Adapter.Integration.Resources;

	/// <summary>
	/// A page of a property sheet. The page creates its user control from <see cref="ControlType"/>
	/// and hands itself to the control (<see cref="IPropertyPageContext"/>); the control then
	/// subscribes to the page's events, which the sheet raises on apply, cancel, validation and
	/// page changes.
	/// </summary>
	public class PropertyPage
	{
		private string title;
		private object configuration;
		private object component;
		private object tag;
		private Type controlType;
		private UserControl mainControl;
		private TabPage tabPage;
		private Hashtable settings;
		private bool applyActivated;

		/// <summary>Raised when the page's data are to be stored.</summary>
		public event EventHandler OnApplyEvent;
		/// <summary>Raised with <see cref="ValidateEventArgs"/> to check the page's data.</summary>
		public event EventHandler OnValidateEvent;
		/// <summary>Raised when the sheet has added the page, to fill its controls.</summary>
		public event EventHandler OnInitializeFormEvent;
		/// <summary>Raised when the sheet is cancelled.</summary>
		public event EventHandler OnCancelEvent;
		/// <summary>Raised when the sheet switches to another tab.</summary>
		public event EventHandler OnPageChangedEvent;
		/// <summary>Raised when the page's data have changed, so the sheet enables Apply.</summary>
		public event EventHandler OnActivateApplyEvent;
		/// <summary>Raised with <see cref="PageChangeRequestEventArgs"/> to ask the sheet for another page.</summary>
		public event EventHandler OnPageChangeRequestEvent;

		/// <summary>
		/// Initializes a new instance of <see cref="PropertyPage"/>.
		/// </summary>
		/// <param name="title">the tab title</param>
		/// <param name="configuration">the object the page edits: a component's configuration or the snap-in node</param>
		public PropertyPage(string title, object configuration)
		{
			this.title = title;
			this.configuration = configuration;
		}

		#region Properties

		/// <summary>The configuration object the page edits.</summary>
		public object Configuration
		{
			get { return configuration; }
			set { configuration = value; }
		}

		/// <summary>The snap-in node whose properties the page shows (the object given to the constructor).</summary>
		public object BaseNode
		{
			get { return configuration; }
			set { configuration = value; }
		}

		/// <summary>The component or component info the page belongs to.</summary>
		public object Component
		{
			get { return component; }
			set { component = value; }
		}

		/// <summary>Free data of the caller.</summary>
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>The type of the page's user control.</summary>
		public Type ControlType
		{
			get { return controlType; }
			set { controlType = value; }
		}

		/// <summary>The page's user control, after <see cref="CreateControl"/>.</summary>
		public UserControl MainControl
		{
			get { return mainControl; }
		}

		/// <summary>The tab page, after <see cref="CreateTabPage"/>.</summary>
		public TabPage TabPage
		{
			get { return tabPage; }
		}

		/// <summary>The settings the sheet shares between its pages.</summary>
		public Hashtable Settings
		{
			get { return settings; }
		}

		/// <summary>The size of the page's user control.</summary>
		public Size Size
		{
			get { return mainControl.Size; }
		}

		/// <summary>True when the page has changes that Apply has to store.</summary>
		public bool ApplyActivated
		{
			get { return applyActivated; }
			set { applyActivated = value; }
		}
		#endregion

		#region Methods called by the sheet

		/// <summary>
		/// Creates the user control of <see cref="ControlType"/> and hands this page to it.
		/// </summary>
		public void CreateControl()
		{
			mainControl = Activator.CreateInstance(controlType) as UserControl;
			if (mainControl == null)
			{
				throw new ApplicationException(Resource_Exception_IncompatibleControlType.GetString(controlType.FullName));
			}

			IPropertyPageContext propertyPageContext = mainControl as IPropertyPageContext;
			if (propertyPageContext != null)
			{
				propertyPageContext.PropertyPage = this;
			}
		}

		/// <summary>
		/// Creates the tab page that holds the user control.
		/// </summary>
		/// <param name="settings">the settings the sheet shares between its pages</param>
		/// <returns>The tab page.</returns>
		public TabPage CreateTabPage(Hashtable settings)
		{
			this.settings = settings;
			tabPage = new TabPage(title);
			tabPage.Controls.Add(mainControl);
			return tabPage;
		}

		/// <summary>Lets the control fill itself.</summary>
		public void OnInitializeContent()
		{
			Raise(OnInitializeFormEvent, EventArgs.Empty);
		}

		/// <summary>Lets the control store its data.</summary>
		public void OnApply()
		{
			Raise(OnApplyEvent, EventArgs.Empty);
		}

		/// <summary>Tells the control that the sheet was cancelled.</summary>
		public void OnCancel()
		{
			Raise(OnCancelEvent, EventArgs.Empty);
		}

		/// <summary>Tells the control that the sheet switched tabs.</summary>
		public void OnPageChanged()
		{
			Raise(OnPageChangedEvent, EventArgs.Empty);
		}

		/// <summary>
		/// Asks the control whether its data are valid.
		/// </summary>
		/// <returns>False when a handler set <see cref="ValidateEventArgs.Valid"/> to false.</returns>
		public bool ValidateData()
		{
			ValidateEventArgs validateEventArgs = new ValidateEventArgs();
			Raise(OnValidateEvent, validateEventArgs);
			return validateEventArgs.Valid;
		}
		#endregion

		#region Methods called by the control

		/// <summary>
		/// Marks the page as changed, so the sheet enables Apply and applies the page.
		/// </summary>
		public void ActivateApply()
		{
			applyActivated = true;
			Raise(OnActivateApplyEvent, EventArgs.Empty);
		}

		/// <summary>
		/// Asks the sheet to show the page whose control is of the given type.
		/// </summary>
		/// <param name="pageType">the control type of the page</param>
		public void PageChangeRequest(Type pageType)
		{
			Raise(OnPageChangeRequestEvent, new PageChangeRequestEventArgs(pageType));
		}
		#endregion

		/// <summary>
		/// The title of the page.
		/// </summary>
		public override string ToString()
		{
			return title;
		}

		private void Raise(EventHandler eventHandler, EventArgs eventArgs)
		{
			if (eventHandler != null)
			{
				eventHandler(this, eventArgs);
			}
		}
	}
}
