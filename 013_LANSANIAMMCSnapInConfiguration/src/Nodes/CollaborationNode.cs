using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;

using LANSANIA.Server.Definition.Models;

using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportCollaboration;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using NotificationPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration.NotificationPage;

using WizardForm = LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportCollaboration.WizardForm;
using MenuItem = LANSANIA.MMC.Library.MenuItem;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Class representing a collaboration node in the tree of the MMC.
	/// </summary>
	public class CollaborationNode : FormNode, INotificationPage, IDetailPropertyPage, IHelpNode
	{

		/// <summary>
		/// Holds the CollaborationModel.
		/// </summary>
		private CollaborationModel collaborationModel;


		/// <summary>
		/// Hold the actual state of the collaboration.
		/// </summary>
		private CollaborationState collaborationState;

		/// <summary>
		/// Holds the ApplicationsNode.
		/// </summary>
		private ApplicationsNode applicationsNode;

		/// <summary>
		/// Holds the ActivitiesNode.
		/// </summary>
		private ActivitiesNode activitiesNode;

		/// <summary>
		/// Holds the RulesNode.
		/// </summary>
		private RulesNode rulesNode;

		/// <summary>
		/// Holds the exportCollaboration menu.
		/// </summary>
		private MenuItem exportCollaboration;
		

		/// <summary>
		/// Holds the unlockCollaboration menu.
		/// </summary>
		private MenuItem unlockCollaboration;

		/// <summary>
		/// Holds the passwordRequestForm.
		/// </summary>
		private PasswordRequestForm passwordRequestForm;

		/// <summary>
		/// Holds the wizard.
		/// </summary>
		private WizardForm wizard;

		/// <summary>
		/// Specifies that the node was initialized.
		/// </summary>
		bool initialized;

		/// <summary>
		/// Specifies that the property page changes were applied.
		/// </summary>
		private bool propertyPageApplied;



		/// <summary>
		/// Constructor of the node.
		/// </summary>
		public CollaborationNode(SnapinBase snapin, CollaborationModel collaborationModel) : 
			base(snapin)
		{
			this.supportRunTimePropertyPages = true;

			this.childsInitialized = false;

			this.collaborationModel = collaborationModel;
			// The handler reads exportCollaboration, which is only created in Initialize. The
			// event is subscribed before that call, so a protection change raised during
			// Initialize would find the menu item still null.
			this.collaborationModel.OnProtectionLevelChangedEvent += new EventHandler(collaborationModel_OnProtectionLevelChangedEvent);

			// Initialize reads the model for its display name and state, so the model must be
			// assigned first. The initialized flag is still false during the SetState call inside
			// Initialize, so no child nodes are appended or removed while the node is built.
			Initialize();

			this.propertyPageApplied = false;
		}


		/// <summary>
		/// Initializes the node.
		/// </summary>
		public override void Initialize()
		{
			DisplayName = collaborationModel.DisplayName;

			controlType = typeof(CollaborationForm);

			SetState();


			exportCollaboration = new MenuItem(Resource_CollaborationNode_ExportCollaboration.GetString(), Resource_CollaborationNode_ExportCollaboration_Hint.GetString());
			exportCollaboration.Handler += new MenuCommandHandler(this.exportCollaboration_Handler);
			// The export item starts grayed unless the model already allows admin actions. The
			// protection-change handler updates it later, after a password unlock.
			exportCollaboration.Grayed = !collaborationModel.AllowAction(ProtectionType.AdminUser);
			AddTopMenuItem(exportCollaboration);


			unlockCollaboration = new MenuItem(Resource_CollaborationNode_UnlockCollaboration.GetString(), Resource_CollaborationNode_UnlockCollaboration_Hint.GetString());
			unlockCollaboration.Handler += new MenuCommandHandler(this.unlockCollaboration_Handler);
			AddTopMenuItem(unlockCollaboration);
			

			// The bit value 8 is ORed into the verbs without clearing any of them, so verbs set by
			// the base class are kept.
			MMC_Verbs |= 8u;

			this.PropertySheetCaption = Resource_CollaborationNode_PropertySheet_Caption.GetString(displayName);
			helpFile = Resource_HelpFile_CollaborationNode.GetString();

			initialized = true;
		}



		// -- external accessable Properties --


		/// <summary>
		/// Provides access to the CollaborationInfo.
		/// </summary>
		public CollaborationReferenceInfo CollaborationReferenceInfo
		{
			get
			{
				return collaborationModel.CollaborationReferenceInfo; 
			}
		}


		/// <summary>
		/// Returns the name of the collaboration.
		/// </summary>
		public string Name
		{
			get
			{
				return collaborationModel.Name;
			}
		}


		/// <summary>
		/// Provides access to the rulesnode of this collaboration.
		/// </summary>
		public RulesNode RulesNode
		{
			get
			{
				return rulesNode;
			}
		}


		/// <summary>
		/// Provides access to the Description property of the Collaboration.
		/// </summary>
		string IDetailPropertyPage.Description
		{
			get
			{
				return collaborationModel.CollaborationInfo.Description;
			}

			set
			{
				collaborationModel.CollaborationInfo.Description = value;
			}
		}

		/// <summary>
		/// Provides access to the DateCeated property of the Collaboration.
		/// </summary>
		DateTime IDetailPropertyPage.DateCreated
		{
			get
			{
				return CommonHelpers.ToLocalTime(collaborationModel.CollaborationInfo.DateCreated);
			}
		}

		/// <summary>
		/// Provides access to the LastUpdated property of the Collaboration.
		/// </summary>
		DateTime IDetailPropertyPage.LastUpdated
		{
			get
			{
				return CommonHelpers.ToLocalTime(collaborationModel.CollaborationInfo.DateModified);
			}
		}

		/// <summary>
		/// Specifies that the name is updateable in the Collaboration.
		/// </summary>
		bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Provides access to the HelpFile property from the IHelpPage Interface.
		/// </summary>
		string IHelpNode.HelpFile
		{
			get
			{
				return Snapin.HelpFile;
			}
		}


		/// <summary>
		/// Provides access to the HelpLink property from the IHelpPage Interface.
		/// </summary>
		string IHelpNode.HelpLink
		{
			get
			{
				return Resource_HelpFile_CollaborationNode_PropertyPage.GetString();
			}
		}



		/// <summary>
		/// Set the state of the node dependant on the license state and the displyastate.
		/// </summary>
		public void SetState()
		{
			// CheckCollaboration must run first, because the switch below reads the state it sets.
			CheckCollaboration();

			switch (collaborationState)
			{
				// collaboration is not referenced.
				case CollaborationState.Disabled:
					this.ViewMode = ViewMode.ResultShow;
					this.messageTitle = "Disconnected";
					this.icon = IconIdentifier.IDI_ERROR_LARGE;

					OpenImageIndex = (int) CollaborationIconType.NotAvailable;
					ClosedImageIndex = (int) CollaborationIconType.NotAvailable;
					ResultImageIndex = (int) CollaborationIconType.NotAvailable;
						
					// Before Initialize finishes there are no child nodes to remove.
					// RemoveSubNodes also returns early while childsInitialized is false.
					if (initialized)
					{
						RemoveSubNodes();
					}

					break;

				// collaboration has expired
				case CollaborationState.Expired:
					this.ViewMode = ViewMode.ResultShow;
					this.messageText = "The collaboration has expired. Contact your collaboration provider for further information.";
					this.messageTitle = "Collaboration Expired";
					this.icon = IconIdentifier.IDI_WARNING_LARGE;

					OpenImageIndex = (int) CollaborationIconType.NotAvailable;
					ClosedImageIndex = (int) CollaborationIconType.NotAvailable;
					ResultImageIndex = (int) CollaborationIconType.NotAvailable;
						
					if (initialized)
					{
						RemoveSubNodes();
					}

					break;

				// collaboration with state running
				case CollaborationState.Running:
					this.ViewMode = ViewMode.ResultList;

					OpenImageIndex = (int) CollaborationIconType.Open;
					ClosedImageIndex = (int) CollaborationIconType.Open;
					ResultImageIndex = (int) CollaborationIconType.Open;

					// The Running case only appends children when they already exist.
					// AppendSubNodes returns at once in that case, so this call never builds new
					// children. First creation happens in OnExpand.
					if (initialized && childsInitialized)
					{
						AppendSubNodes();
					}
					break;

				// license not avaible
				case CollaborationState.NotAvailable:
					this.ViewMode = ViewMode.ResultShow;
					this.icon = IconIdentifier.IDI_INFORMATION_LARGE;
					this.messageText = "This collaboration is currently not avaibable. The most commonly reason for this behaviour may be a result of your license settings. For further information read the manual or contact your vendor.";
					this.messageTitle = "Collaboration not available";

					OpenImageIndex = (int) CollaborationIconType.NotAvailable;
					ClosedImageIndex = (int) CollaborationIconType.NotAvailable;
					ResultImageIndex = (int) CollaborationIconType.NotAvailable;
						
					if (initialized)
					{
						RemoveSubNodes();
					}


					break;

				// collaboration is not configured
				case CollaborationState.NotConfigured:
					this.ViewMode = ViewMode.ResultList;

					OpenImageIndex = (int) CollaborationIconType.NotAvailable;
					ClosedImageIndex = (int) CollaborationIconType.NotAvailable;
					ResultImageIndex = (int) CollaborationIconType.NotAvailable;
						

					// AppendSubNodes returns without work unless the state is Running, so a
					// NotConfigured node gets no children here.
					if (initialized)
					{
						AppendSubNodes();
					}
					break;
			}

			// Refresh and select run in every state, so icon and view-mode changes show at once.
			RefreshItem();
			Select();
		}




		/// <summary>
		/// Do the check if the collaboration is configured, not referenced or expired.
		/// </summary>
		private void CheckCollaboration()
		{
			// The checks run in order of priority. An unreferenced collaboration is Disabled even
			// if it is also unconfigured or expired, and an unconfigured one is never checked for
			// expiry.
			if (!collaborationModel.IsReferencing)
			{
				collaborationState = CollaborationState.Disabled; 
				return;
			}

			if (!collaborationModel.IsConfigured)
			{
				collaborationState = CollaborationState.NotConfigured;
				return;
			}

			// only check expiration is expiration date is not DateTime.Min
			if (collaborationModel.ExpirationDate.Date > DateTime.MinValue.Date)
			{
				// Only dates are compared, so the collaboration stays Running through its whole
				// expiration day. For example, an expiry on the 10th means Expired starts on the
				// 11th.
				if (collaborationModel.ExpirationDate.Date < DateTime.Now.Date)
				{
					collaborationState = CollaborationState.Expired;
					return;
				}
			}
			
			collaborationState = CollaborationState.Running;
		}



		/// <summary>
		/// Shows a confirm dialog to the user and removes the collaboration.
		/// </summary>
		public override void OnDelete() 
		{ 
			// Deleting needs a reachable server and fresh model data. Rights and the child count
			// are only checked after InitCollaboration has reloaded them.
			if (!collaborationModel.ServerModel.CheckServer())
			{
				Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}


			try
			{
				collaborationModel.InitCollaboration();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				// The server can answer again after InitCollaboration has failed. In that case the
				// user gets the message that asks them to close the console, not the plain
				// lost-server text.
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}


			if (!collaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_INFORMATION);
				return;
			}


			// A collaboration that still owns applications is never deleted. The user has to
			// remove them first.
			if (collaborationModel.CollaborationInfo.ApplicationInfos.Count > 0)
			{
				snapin.ShowMessageBox(Resource_CollaborationNode_Delete_NotEmtpy.GetString(), Resource_Error.GetString(), 
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}

			DialogResult dlgResult = snapin.ShowMessageBox(Resource_CollaborationNode_Delete_Question.GetString(collaborationModel.CollaborationInfo.Name), 
				Resource_CollaborationNode_Delete_Caption.GetString(), 
				MessageBoxButtons.YesNo, MessageBoxIcons.MMC_MB_EXCLAMATION);

			// Any answer other than Yes leaves the collaboration and the tree item in place. The
			// base OnDelete is called either way.
			if (dlgResult.Equals(DialogResult.Yes))
			{
				// The server-side record is deleted before the tree item is removed. If
				// DeleteCollaborationInfo throws, the node stays in the tree.
				DeleteCollaboration();
				DeleteItem();
			}

			base.OnDelete();
		}


		public override void OnDblClick()
		{
			ShowPropertyPages();
			base.OnDblClick();
		}

		/// <summary>
		/// Delete the collaboration.
		/// </summary>
		private void DeleteCollaboration()
		{
			// The parent is assumed to be a ServerNode. Its sorted list is keyed by the
			// collaboration name, which is read after the delete.
			collaborationModel.DeleteCollaborationInfo();
			((ServerNode)ParentNode).sortedListCollaboration.Remove(this.collaborationModel.CollaborationInfo.Name);
		}


		/// <summary>
		/// Adds the needed childnodes.
		/// </summary>
		public override void OnExpand()
		{
			// Pending messages are pumped before the blocking server round trip, so the console
			// can repaint first.
			Snapin.DoEvents();

			try
			{
				collaborationModel.InitCollaboration();
				AppendSubNodes();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);
			}

			base.OnExpand();
		}


		/// <summary>
		/// Reinit the collaboration.
		/// </summary>
		public override void OnRefresh() 
		{
			try
			{
				collaborationModel.InitCollaboration();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}

			// Refresh stops while forms opened for this node are still open, so child nodes are
			// not rebuilt under them.
			if (!snapin.CheckOpenForms(this)) 
				return;

			SetState();

			if (collaborationModel.CollaborationInfo.IsConfigured)
			{
				// The flag is cleared so that AppendSubNodes rebuilds the children and does not
				// return early.
				childsInitialized = false;

				try
				{
					AppendSubNodes();
				}
				catch (ConnectionException)
				{
					string message = Resource_LostServerException_Text.GetString();
					if (collaborationModel.ServerModel.CheckServer())
					{
						message = Resource_LostServerExceptionCloseMMC_Text.GetString();
					}

					Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
						MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

					// This result is discarded. Only the side effect of calling CheckServer is
					// kept.
					collaborationModel.ServerModel.CheckServer();

					return;
				}

				base.OnRefresh();
			}
		}


		/// <summary>
		/// Adds the needed childnodes.
		/// </summary>
		private void AppendSubNodes()
		{
			// check if the node is initialized and has not
			// created the childnodes
			if (!initialized || childsInitialized)
				return;


			if (collaborationState != CollaborationState.Running)
			{
				return;
			}


			// Any existing sub items are cleared so that a rebuild does not duplicate the three
			// child nodes.
			DeleteAllSubItems();


			applicationsNode = new ApplicationsNode(Snapin, collaborationModel, collaborationModel.ApplicationsModel);
			InsertItem(applicationsNode);

			rulesNode = new RulesNode(Snapin, collaborationModel);
			InsertItem(rulesNode);


			activitiesNode = new ActivitiesNode(Snapin, collaborationModel.ActivitiesModel);
			InsertItem(activitiesNode);

			childsInitialized = true;
		}


		/// <summary>
		/// Removes the childnodes of this collaboration.
		/// </summary>
		private void RemoveSubNodes()
		{
			if (!childsInitialized)
				return;

			DeleteAllSubItems();

			childsInitialized = false;
		}


		/// <summary>
		/// Provides the names for the result pane.
		/// </summary>
		/// <param name="column">Holds the column which should be represented.</param>
		/// <returns>Returns the values for the requested column.</returns>
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case 0:
					return collaborationModel.DisplayName;

				case 1:
					return collaborationModel.CollaborationInfo.Email;

				case 2:
					// The modification date is formatted as stored. Unlike the detail page, it is
					// not converted to local time.
					return collaborationModel.CollaborationInfo.DateModified.ToString();

				case 3:
					return CheckExpiration();

				default:
					return null;
			}
		}


		/// <summary>
		/// Checks whether the propertypages of the collaboration may be opened.
		/// </summary>
		protected override bool CanOpenPropertyPage()
		{
			if (!collaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return false;
			}

			try
			{
				collaborationModel.InitCollaboration();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return false;
			}


			// This check comes after InitCollaboration, so it uses the protection level just
			// reloaded from the server.
			if (!collaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK);
				return false;
			}

			return true;
		}


		/// <summary>
		/// Creates the runtime property page for this node.
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			// The pages receive the model through the sheet settings under the key
			// "CollaborationModel".
			propertySheet.Settings.Add("CollaborationModel",	collaborationModel);
		
			AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(NotificationPage));
			AddPropertyPage(Resource_CollaborationNode_CollaborationOptions_Caption.GetString(), typeof(CollaborationOptions));
			AddPropertyPage(Resource_CollaborationNode_LicensingPropertyPage_Caption.GetString(), typeof(LicensingPage));
			AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
		}


		/// <summary>
		/// Applies the Property page changes.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			// init the colalboration first for returning false of get parameters
			try
			{
				// The model is reloaded before the update is sent, so a lost connection stops the
				// apply before anything is written.
				collaborationModel.InitCollaboration();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}


			// update the collaoration.
			try
			{
				collaborationModel.UpdateCollaborationInfo();
			}
			catch (Server.Definition.Services.Exceptions.SynchronizationConflictException)
			{
				// After a sync conflict the sheet is closed and the method continues. The node is
				// still marked as applied and its state is re-read below.
				propertySheet.Close();

				snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(), 
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);
			}
			catch (Server.Definition.Services.Exceptions.NamingConflictException)
			{
				// Naming and license conflicts are rethrown as PropertySheetException, which
				// leaves the applied flag unset and skips SetState.
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			catch (Server.Definition.Services.Exceptions.LicenseException lex)
			{
				throw new PropertySheetException(lex.Message);
			}

			this.propertyPageApplied=true;
			this.displayName = collaborationModel.CollaborationInfo.DisplayName;
			SetState();

			// apply changes to all pages
			base.OnPropertyPageApplied(sender, e);
		}

		public override void OnPropertyPageCanceled(object sender, EventArgs e) 
		{
			base.OnPropertyPageCanceled(sender, e);

			this.propertyPageApplied=false;
		}


		/// <summary>
		/// Called when the PropertyPages are closed.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e) 
		{
			// The flag is copied first because the base close handler runs before the reset. The
			// message is thrown only after the flag has been cleared.
			bool pageApplied=this.propertyPageApplied;

			base.OnPropertyPageClosed(sender, e);

			this.propertyPageApplied = false;

			// The notice that the sheet was closed after an apply is sent as an exception to the
			// property sheet.
			if (pageApplied)
				throw new PropertySheetMessageException(Resource_CollaborationNode_PropertyClose.GetString());
		}



		/// <summary>
		/// Called when the user bring up the wizard to export the Collaboration
		/// </summary>
		private void exportCollaboration_Handler(object item, BaseNode node)
		{
			if (!collaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_INFORMATION);
				return;
			}


			if (!snapin.CheckOpenForms(this))
				return;


			// initialize the wizard, add parameters/values to the settings and open it
			if (wizard == null)
			{
				wizard = new WizardForm();
				wizard.Settings.Add("CollaborationModel", collaborationModel);
			}

			ShowWizard(wizard);
		}


		/// <summary>
		/// Called when the wizard throws the OnCancel event.
		/// </summary>
		public override void OnWizardPageCanceled(object sender, EventArgs e) 
		{
			try
			{
				base.OnWizardPageCanceled(sender, e);

				// The field is cleared only after the base handler succeeds. If that handler
				// throws, the same wizard is shown on the next export.
				wizard = null;
			}
			catch (SEHException se)
			{
				try
				{
					snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, se, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException) {}
			}
			catch (Exception ex)
			{
				try
				{
					snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException) {}
			}
		}


		/// <summary>
		/// Called when the wizard throws the OnClose event.
		/// </summary>
		public override void OnWizardPageClosed(object sender, EventArgs e) 
		{
			try
			{
				base.OnWizardPageClosed(sender, e);

				wizard = null;
			}
			catch (SEHException se)
			{
				try
				{
					snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, se, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException) {}
			}
			catch (Exception ex)
			{
				try
				{
					snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, ex, "", "SnapInBase");
				}
				catch (System.Net.Sockets.SocketException) {}
			}
		}


		/// <summary>
		/// Check if the collaboration expired
		/// </summary>
		private string CheckExpiration()
		{
			// An expiry time later than now shows as a date. DateTime.MinValue shows as "never",
			// and any other past value shows as expired. Because this compares full times and
			// SetState compares only dates, the column can read expired while the node is still
			// Running.
			if (collaborationModel.ExpirationDate > DateTime.Now)
			{
				return collaborationModel.ExpirationDate.ToShortDateString();
			}
			else if (collaborationModel.ExpirationDate.Equals(DateTime.MinValue))
			{
				return Resource_Never.GetString();
			}
			else
			{
				return Resource_Expired.GetString();
			}
		}


		/// <summary>
		/// Selects the applications node.
		/// </summary>
		public void SelectApplicationsNode()
		{	
			try
			{
				// The child node fields are null until AppendSubNodes has run. Any exception,
				// including that one, is reported as a lost server.
				applicationsNode.Select();
			}
			catch (Exception)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
				MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);
			}
		}


		/// <summary>
		/// Selects the activities node.
		/// </summary>
		public void SelectActivitiesNode()
		{
			try
			{
				activitiesNode.Select();
			}
			catch (Exception)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
				MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);
			}
		}


		/// <summary>
		/// Selects the rules node.
		/// </summary>
		public void SelectRulesNode()
		{
			try
			{
				rulesNode.Select();
			}
			catch (Exception)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 
				MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);
			}
		}


		/// <summary>
		/// Specifies the image to display on the notification page.
		/// </summary>
		System.Drawing.Image INotificationPage.PageImage
		{
			get
			{
				return Resource_Image_Collaboration_Medium.GetImage();
			}
		}

		/// <summary>
		/// Provides access to the Name property from the INotificationPage class.
		/// </summary>
		string INotificationPage.Name
		{
			get
			{
				return collaborationModel.CollaborationInfo.Name;
			}

			set
			{
				collaborationModel.CollaborationInfo.Name = value;
			}
		}

		/// <summary>
		/// Provides access to the DisplayName property from the INotificationPage class.
		/// </summary>
		string INotificationPage.DisplayName
		{
			get
			{
				return collaborationModel.CollaborationInfo.DisplayName;
			}

			set
			{
				collaborationModel.CollaborationInfo.DisplayName = value;
			}
		}

		/// <summary>
		/// Specifies that the name is not updateable in the Collaboration.
		/// </summary>
		bool INotificationPage.NameUpdateable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Specifies that the name is updateable in the Collaboration.
		/// </summary>
		bool INotificationPage.DisplayNameUpdateable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Provides access to the EMail property from the INotificationPage class.
		/// </summary>
		string INotificationPage.Notification
		{
			get
			{
				return collaborationModel.CollaborationInfo.Email;
			}

			set
			{
				collaborationModel.CollaborationInfo.Email = value;
			}
		}

		/// <summary>
		/// Provides access to the NotificationOriginator property from the INotificationPage class.
		/// </summary>
		string INotificationPage.NotificationOriginator
		{
			get
			{
				return collaborationModel.CollaborationInfo.NotificationOriginator;
			}

			set
			{
				collaborationModel.CollaborationInfo.NotificationOriginator = value;
			}

		}

		/// <summary>
		/// Called when the user requests to unlock the Collaboration
		/// </summary>
		private void unlockCollaboration_Handler(object item, BaseNode node)
		{
			if (passwordRequestForm == null)
			{
				// The form is assigned before the thread starts, so a second menu click activates
				// it and does not start another thread.
				passwordRequestForm = new PasswordRequestForm();

				Thread passwordThread = new Thread(new ThreadStart(ShowPasswordForm));
				passwordThread.Name = "PasswordFormThread";
				// The new thread copies the UI culture, so localized resources match the console.
				passwordThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				// Windows Forms dialogs need a single-threaded apartment, so the thread is set to
				// STA before it starts.
				passwordThread.SetApartmentState(ApartmentState.STA);
				passwordThread.Start();
			}
			else
			{
				// Activate the password form and provide it topmost on screen
				PasswordRequestForm form = passwordRequestForm;
				if (form != null)
				{
					try
					{
						form.Invoke(new MethodInvoker(form.Activate));
					}
					catch (InvalidOperationException)
					{
						// The form has no window yet or is already closed.
					}
				}
			}
		}


		/// <summary>
		/// Shows the password form.
		/// </summary>
		private void ShowPasswordForm()
		{
			try
			{
				collaborationModel.InitCollaboration();
			}
			catch (ConnectionException)
			{
				// The field is cleared before returning so that the next unlock request creates a
				// new form.
				passwordRequestForm = null;

				string message = Resource_LostServerException_Text.GetString();
				if (collaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.MMC_MB_EXCLAMATION);

				return;
			}

			try
			{
				if (passwordRequestForm.ShowDialog().Equals(DialogResult.OK))
				{
					string level;

					// Any level other than admin or application user is reported as normal rights.
					ProtectionType type = collaborationModel.CheckProtection(passwordRequestForm.PassWord);
					switch(type)
					{
						case ProtectionType.AdminUser:
							level = Resource_GrantedRights_AdminUser.GetString();
							break; 
						case ProtectionType.ApplicationUser:
							level = Resource_GrantedRights_ApplicationUser.GetString();
							break;
						default:
							level = Resource_GrantedRights_NormalUser.GetString();
							break;
					}

					MessageBox.Show(
						Resource_CollaborationNode_UnlockCollaboration_GrantedRights.GetString(level),
						Resource_CollaborationNode_UnlockCollaboration_GrantedRights_Caption.GetString()
						);
				}
			}
			finally
			{
				// The field is always cleared when the dialog ends, so each unlock opens a new
				// form.
				passwordRequestForm = null;
			}
		}



		/// <summary>
		/// Called when the protection level changed.
		/// Update the gray state of the export menu
		/// </summary>
		private void collaborationModel_OnProtectionLevelChangedEvent(object sender, EventArgs e)
		{
			// This runs whenever the model's protection level changes, for example after a
			// successful password check.
			exportCollaboration.Grayed = !collaborationModel.AllowAction(ProtectionType.AdminUser); 
		}





		/// <summary>
		/// Throws the error messages out to log view node
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="t">Holds the new <see cref="ThreadExceptionEventArgs"/>.</param>	
		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
            base.OnPropertySheetThreadException(sender, t);
			// The error is written to the collaboration's event log after the base handler has
			// run.
			collaborationModel.AppendEventLog(
				Adapter.Integration.LogEntryType.Error, 
				"Unexpected error occured in property sheet.", 
				t.Exception);
		}


		/// <summary>
		/// Logs the error which was raised by master property sheet, does not show a messagebox.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Holds the new <see cref="PropertySheetActionErrorRaisedArgs" />.</param>
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
            base.OnPropertySheetActionErrorRaised(sender, e);
			collaborationModel.AppendEventLog(
				Adapter.Integration.LogEntryType.Error, 
				e.Message, 
				e.Exception);
		}
	}
}
