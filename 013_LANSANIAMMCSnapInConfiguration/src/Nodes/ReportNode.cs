using System;
using System.Net.Sockets;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Extension.Report.UI;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common.DetailPage;
using DefaultPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common.DefaultPage;

using Image = System.Drawing.Image;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Node implementation for displaying a report.
	/// </summary>
	public class ReportNode : BaseResultListNode, ICategorisationPage, IDetailPropertyPage, IHelpNode
	{
		/// <summary>
		/// Kept separately from the model so the public CollaborationModel property returns the
		/// instance passed to the constructor.
		/// </summary>
		private CollaborationModel collaborationModel;

		private MenuItem reportProperties;
		/// <summary>
		/// Category captured when the property sheet is built; RefreshCategories compares against
		/// it to decide whether the tree must be rebuilt.
		/// </summary>
		private string currentCategory;
		private string componentTypeName;

		#region constructors...

		/// <summary>
		/// The standard constructor for the node is provided by the class <see cref="CollaborationModel" />.
		/// </summary>
		/// <param name="snapin">the snapin instance, which working on the node</param>
		/// <param name="collaborationModel">the datamodel with the data for the node</param>
		/// <param name="reportModel">report model for the node</param>
		public ReportNode(SnapinBase snapin, CollaborationModel collaborationModel, ReportModel reportModel)
			: base(snapin, reportModel)
		{
			this.collaborationModel = collaborationModel;
			// Must be set before Initialize so the base class builds pages through
			// CreateRuntimePropertyPages rather than a static list.
			this.supportRunTimePropertyPages = true;
			Initialize();
		}

		#endregion //constructors

		#region Functions...

		/// <summary>
		/// Initializes a report node
		/// </summary>
		public override void Initialize()
		{
			displayName = Model.ReportInfo.DisplayName;
			componentTypeName = "Reports";

			// The helper is not stored; its constructor is expected to attach the import and
			// export behaviour to this node.
			new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);

			// Icons for every state have to be assigned before SetIcons picks the one matching the
			// model state.
			InitializeIcons();

			SetIcons();

			reportProperties = new MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
			reportProperties.Handler += new MenuCommandHandler(reportProperties_Handler);
			AddTopMenuItem(reportProperties);

			MMC_Verbs |= MMC_VERB.Properties;

			// Uses the display name read above, so the caption shows the name at construction
			// time.
			this.PropertySheetCaption = Resource_ReportNode_PropertySheet_Caption.GetString(displayName);
			helpFile = Resource_HelpFile_ReportNode.GetString();
		}

		/// <summary>
		/// Gets the report model
		/// </summary>
		public ReportModel Model
		{
			get
			{
				return base.Model as ReportModel;
			}
			set
			{
                base.Model = value;
            }
		}

		/// <summary>
		/// Sets the icons to the node
		/// </summary>
		private void InitializeIcons()
		{
			DisabledOpenIcon = Icons.Reports_Disabled;
			DisabledClosedIcon = Icons.Reports_Disabled;
			DisabledResultIcon = Icons.Reports_Disabled;

			NotConfiguredOpenIcon = Icons.Reports_NotConfigured;
			NotConfiguredClosedIcon = Icons.Reports_NotConfigured;
			NotConfiguredResultIcon = Icons.Reports_NotConfigured;

			DefaultOpenIcon = Icons.Reports_Open;
			DefaultClosedIcon = Icons.Reports_Closed;
			DefaultResultIcon = Icons.Reports_Closed;
		}

		/// <summary>
		/// Gets the panel name
		/// </summary>
		/// <param name="column">column to get</param>
		/// <returns>
		/// panel name in respect to the column name
		/// </returns>
		protected override string GetResultPaneName(int column)
		{
			// Columns 0 to 3 map to name, application, entity and description; any other index
			// falls back to the base class.
			switch (column)
			{
				case 0:
					return Model.ReportInfo.DisplayName;
				case 1:
					return Model.ReportInfo.EnvironmentApplicationName;
				case 2:
					return Model.ReportInfo.EnvironmentEntityName;
				case 3:
					return Model.ReportInfo.Description;
				default:
					return base.GetResultPaneName(column);
			}
		}

		/// <summary>
		/// Displays the property pages
		/// </summary>
		public override void OnDblClick()
		{
			// A report deleted elsewhere shows a message and refreshes the parent instead of
			// opening stale pages.
			if (Exists())
			{
				ShowPropertyPages();
				base.OnDblClick();
			}
		}

		/// <summary>
		/// Deletes the report
		/// </summary>
		public override void OnDelete()
		{
			//check connection to server AIS2MMC-136
			if (!Model.CollaborationModel.ServerModel.CheckServer())
			{
				// The server check runs first, so a lost connection is reported before the
				// existence lookup or rights check touch server data.
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
				return;
			}

			if (!Exists())
			{
				return;
			}

			//check if has user insuffiecient granted rights AIS2MMC-87
			if (!Model.CanDelete(false))
			{
				//show for a insufficient message
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			// Without a collaboration service the confirmation is skipped, but base.OnDelete still
			// runs.
			if (Model.CollaborationModel.CollaborationServiceIsNotNull())
			{
				if (snapin.ShowMessageBox(Resource_ReportNode_Delete_Question.GetString(Model.ReportInfo.DisplayName), Resource_ReportNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning)
					.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					// The server copy is deleted before the tree item, so a failure there leaves
					// the node visible.
					Model.DeleteReportInfo();
					DeleteItem();
					RefreshCategories();
				}
			}
			base.OnDelete();
		}

		/// <summary>
		/// Refreshes the tree to display the new category for the item
		/// </summary>
		private void RefreshCategories()
		{
			BaseNode currentNode = this.ParentNode;

			try
			{
				// The tree is only refreshed when the category differs from the one captured at
				// sheet creation; after a delete this compares against that captured value.
				if (Model.ReportInfo.Category != currentCategory)
				{
					// Walks up while the parent is a ReportsNode, so the refresh hits the topmost
					// reports node and rebuilds every category folder below it.
					while (currentNode.ParentNode is ReportsNode)
					{
						currentNode = currentNode.ParentNode;
					}
					currentNode.OnRefresh();
				}
			}
			catch (Exception ex)
			{
				// Refresh errors are only logged, so a failed tree refresh never interrupts delete
				// or sheet close.
				Snapin.LogManager.Append(ex, "Error refreshing categories");
			}
		}

		/// <summary>
		/// Checks, if the report is existing
		/// </summary>
		/// <returns>true, if the report exists</returns>
		private bool Exists()
		{
			string name = Model.ReportInfo.Name;
			// Looks the report up by its name in the reports model; a null entry means it no
			// longer exists.
			if (Model.CollaborationModel.ReportsModel.ReportInfos[name] == null)
			{
				snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.Stop, Resource_GeneralNodeExistsException.GetString() + " :" + name);

				if (ParentNode != null)
				{
					// The parent is refreshed to drop the stale node, then selected so focus
					// leaves this node.
					ParentNode.OnRefresh();
					this.ParentNode.Select();
				}

				return false;
			}
			return true;
		}

		#endregion //Functions

		#region IHelpNode memebers

		string IHelpNode.HelpLink
		{
			get
			{
				return Resource_HelpFile_ReportNode_PropertyPage.GetString();

			}
		}

		#endregion

		#region ICategorisationPage Members...

		Image ICategorisationPage.PageImage
		{
			get
			{
				return Resource_Image_Report_Medium.GetImage();
			}
		}

		string ICategorisationPage.Name
		{
			get
			{
				return Model.ReportInfo.Name;
			}
			set
			{
				Model.ReportInfo.Name = value;
			}
		}

		string ICategorisationPage.DisplayName
		{
			get
			{
				return Model.ReportInfo.DisplayName;
			}
			set
			{
				Model.ReportInfo.DisplayName = value;
			}
		}

		string ICategorisationPage.Category
		{
			get
			{
				return Model.ReportInfo.Category;
			}
			set
			{
				Model.ReportInfo.Category = value;
			}
		}

		System.Collections.SortedList ICategorisationPage.Categories
		{
			get
			{
				return Model.ReportsModel.CategoryNames();
			}
		}

		bool ICategorisationPage.NameUpdateable
		{
			get
			{
				// The name is the key used by Exists and the reports lookup, so the page must not
				// allow changing it.
				return false;
			}
		}

		bool ICategorisationPage.DisplayNameUpdateable
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region IDetailPropertyPage Members...

		string IDetailPropertyPage.Description
		{
			get
			{
				return Model.ReportInfo.Description;
			}
			set
			{
				Model.ReportInfo.Description = value;
			}
		}

		DateTime IDetailPropertyPage.DateCreated
		{
			get
			{
				// Stored timestamps are converted to local time for display only.
				return CommonHelpers.ToLocalTime(Model.ReportInfo.DateCreated);
			}
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get
			{
				return CommonHelpers.ToLocalTime(Model.ReportInfo.DateModified);
			}
		}

		bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region IWizardPage Members...

		/// <summary>
		/// Starts the the report configuration
		/// </summary>
		public void StartConfiguration()
		{
			//start configuration when a report is not configured
			if (!Model.ReportInfo.IsConfigured)
			{
				ShowPropertyPages();
			}
		}

		#endregion

		#region Property Sheet

		/// <summary>
		/// Determines if propertysheet can be opened based on user rights.
		/// </summary>
		/// <returns>
		/// <c>true</c> if user has sufficient rights; otherwise, <c>false</c>.
		/// </returns>
		protected override bool CanOpenPropertyPage()
		{
			//check if connected to server AIS2MMC-136
			if (!Model.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);

				return false;
			}

			// The false argument is passed on to the rights check; a refusal shows the
			// insufficient-rights message and blocks the sheet.
			if (Model.CanUpdate(false))
			{
				return true;
			}
			else
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
					Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK);

				return false;
			}
		}

		/// <summary>
		/// Creates the property pages of the report
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			// Remembered before any page can change the category, for the comparison in
			// RefreshCategories.
			currentCategory = Model.ReportInfo.Category;

			propertySheet.HelpFile = ((IHelpNode) this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode) this).HelpLink;

			// The general page is added before the try block, so it appears even if loading the
			// report pages fails.
			AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(CategoryPage));

			try
			{
				// The pages read these keys from the sheet settings; renaming a key breaks the
				// pages that look it up.
				propertySheet.Settings.Add("CollaborationInfo", Model.CollaborationModel.CollaborationInfo);
				propertySheet.Settings.Add("AssembliesProxy", Model.CollaborationModel.GetAssembliesProxy());
				propertySheet.Settings.Add("ReportInfo", Model.ReportInfo);
				propertySheet.Settings.Add("CollaborationReferenceInfo", Model.CollaborationModel.CollaborationReferenceInfo);
				propertySheet.Settings.Add("ServerService", Model.CollaborationModel.ServerModel.ServerService);

				Model.CreateRuntimePropertyPagesHelper(ref propertySheet,
					Model.ReportInfo.Reference,
					Model.ReportInfo.IsConfigured,
					Model.ReportInfo.DisplayName,
					out PropertyPage[] pages,
					out bool activateApply,
					out Type pageType);

				// The base settings are only overridden when the helper asks to enable Apply and
				// names a page type.
				if(activateApply && pageType!=null)
				{
					base.pageType = pageType;
					base.activateApply = activateApply;
				}

				//add property pages
				foreach (PropertyPage page in pages)
				{
					AddPropertyPage(page);

					//specific property page outline for reportlets
					if (typeof(ReportletsPropertyPage).Equals(page.ControlType))
					{
						PropertyPageDescription[] propertyPageDescriptions = new PropertyPageDescription[]
							{
								new PropertyPageDescription(Resource_PropertyPage_General_Caption.GetString(),
														typeof(DefaultPage)),
								new PropertyPageDescription(Resource_PropertyPage_Details_Caption.GetString(),
														typeof(DetailPage))
							};
						page.Tag = propertyPageDescriptions;
					}
				}
			}
			catch (SocketException)
			{
				string message = Resource_LostServerException_Text.GetString();
				// If the server answers again after a socket failure, the message instead suggests
				// closing the console.
				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message,
								 Resource_LostServerException_Caption.GetString(),
								 MessageBoxButtons.OK,
								 MessageBoxIcons.Warning);
			}
			catch (Exception ex)
			{
				Model.LogManager.Append(ex, "Error on loading property pages from report");
			}

			// The detail page is added after the try block, so it is always last and present even
			// when loading fails.
			AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
		}

		/// <summary>
		/// Called after the propertyPage has been applied.
		/// </summary>
		/// <param name="sender">object which raised the event</param>
		/// <param name="e">is the event</param>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			base.OnPropertyPageApplied(sender, e);
		}

		/// <summary>
		/// Called after the propertyPage has been closed.
		/// </summary>
		/// <param name="sender">object which raised the event</param>
		/// <param name="e">is the event</param>
		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				// The configuration is saved before the base close handling, so an exception here
				// skips the base call except in the PropertySheetException branch.
				UpdateConfiguration();
				base.OnPropertyPageClosed(sender, e);
				RefreshCategories();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message,
								 Resource_LostServerException_Caption.GetString(),
								 MessageBoxButtons.OK,
								 MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				// The base handling and category refresh still run before the exception is
				// rethrown for display.
				base.OnPropertyPageClosed(sender, e);
				RefreshCategories();
				//show exception to user
				throw ex;
			}
		}

		/// <summary>
		/// Called after the propertyPage will  be discarded due cancel action
		/// </summary>
		/// <param name="sender">object which raised the event</param>
		/// <param name="e">is the event</param>
		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				// Cancel also saves any configuration the pages produced.
				UpdateConfiguration();

				base.OnPropertyPageCanceled(sender, e);
				RefreshCategories();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message,
								 Resource_LostServerException_Caption.GetString(),
								 MessageBoxButtons.OK,
								 MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				base.OnPropertyPageCanceled(sender, e);
				this.RefreshItem();
				RefreshCategories();
				//show exception to user
				throw ex;
			}
		}

		/// <summary>
		/// Updates the report configuration from the propertypages
		/// </summary>
		private void UpdateConfiguration()
		{
			string configuration = Model.OnPropertyPageAppliedHelper();
			// A null configuration means there is nothing to save; the name and icons are then
			// left unchanged.
			if (configuration != null)
			{
				Model.ReportInfo.Configuration = configuration;
			}
			else
				return;

			try
			{
				Model.UpdateReportInfo();
			}
			catch (SynchronizationConflictException)
			{
				// On a synchronization conflict the sheet is closed and the method carries on to
				// refresh the name and icons.
				propertySheet.Close();
				snapin.ShowMessageBox(Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				// Naming and license conflicts are rethrown as PropertySheetException so the close
				// and cancel handlers can show them.
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			catch (LicenseException ex)
			{
				throw new PropertySheetException(ex.Message);
			}

			// The display name may have been edited on the pages, so it is reread after saving.
			displayName = Model.ReportInfo.DisplayName;
			SetIcons();
		}

		#endregion

		#region Command Handlers
		/// <summary>
		/// Handler of the properties button
		/// </summary>
		/// <param name="item">selected item</param>
		/// <param name="node">selected node</param>
		private void reportProperties_Handler(object item, BaseNode node)
		{
			if (Exists())
			{
				ShowPropertyPages();
			}
		}
		#endregion

		public CollaborationModel CollaborationModel
		{
			get
			{
				return this.collaborationModel;
			}
		}

		#region Additional Log-Entries
		protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
		{
			// Errors are logged locally by the base class and also sent to the server event log.
			base.OnPropertySheetThreadException(sender,t);
			//write also to server logging 
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised(sender, e);
			//write also to server logging 
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error,e.Message,e.Exception);
		}
		#endregion
	}
}
