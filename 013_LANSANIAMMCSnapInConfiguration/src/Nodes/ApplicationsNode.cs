/*
 * Shows a collaboration's applications as a scope node with one ApplicationNode child per
 * ApplicationInfo in applicationsModel, built on first expand and rebuilt on refresh, with
 * childsInitialized guarding against repeat builds. Connection failures during expand or refresh
 * become a warning box instead of an exception, and the base handler is then skipped. The "new
 * application" menu item checks the server and admin rights, then opens a wizard. The wizard field
 * is shared by that handler and the close and cancel callbacks, which add the created application
 * node or just refresh, and then clear the field.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication;
using LANSANIA.Remoting;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	public class ApplicationsNode : ScopeHeaderNode
	{
		private CollaborationModel collaborationModel;
		private ApplicationsModel applicationsModel;
		private MenuItem addApplication;
		/// <summary>
		/// Holds the wizard opened by addApplication_Handler until a close or cancel callback
		/// finishes with it; OnWizardPageClosed treats null as having no wizard of its own to
		/// handle.
		/// </summary>
		private WizardFormBase wizard;
		private ApplicationInfos applications;
		string componentTypeName;

		#region Constructor
		/// <summary>
		/// Create new instance of ApplicationsNode
		/// </summary>
		/// <param name="snapin">the snapin</param>
		/// <param name="collaborationModel">the collaboration model</param>
		/// <param name="applicationsModel">the applications model</param>
		public ApplicationsNode( SnapinBase snapin, CollaborationModel collaborationModel, ApplicationsModel applicationsModel )
			: base( snapin )
		{
			// Starts uninitialized so that the first OnExpand builds the children.
			this.childsInitialized = false;
			this.collaborationModel = collaborationModel;
			this.applicationsModel = applicationsModel;

			this.applications = collaborationModel.CollaborationInfo.ApplicationInfos;
			this.Initialize();
		}

		/// <summary>
		/// Initializes the node
		/// </summary>
		private void Initialize()
		{
			this.DisplayName = Resources.Resource_ApplicationsNode_DisplayName.GetString();
			this.componentTypeName = "Applications";

			new ImportExportNodeHelper( this, this.applicationsModel, this.Snapin, this.componentTypeName );

			this.OpenImageIndex = 6;
			this.ClosedImageIndex = 5;
			this.ResultImageIndex = 5;

			this.Headers.Add( new MMCColumnHeader( Resources.Resource_ApplicationsNode_ColumnHeader_ApplicationName.GetString(), ColumnHeaderFormat.Left, 100 ) );
			this.Headers.Add( new MMCColumnHeader( Resources.Resource_ApplicationsNode_ColumnHeader_Email.GetString(), ColumnHeaderFormat.Left, 200 ) );
			this.Headers.Add( new MMCColumnHeader( Resources.Resource_ApplicationsNode_ColumnHeader_Adapter.GetString(), ColumnHeaderFormat.Left, 200 ) );
			this.Headers.Add( new MMCColumnHeader( Resources.Resource_ApplicationsNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 200 ) );

			this.addApplication = new MenuItem( Resources.Resource_ApplicationsNode_NewMenu_NewApplication.GetString(), Resources.Resource_ApplicationsNode_NewMenu_NewApplication_Hint.GetString() );
			this.addApplication.Handler += new MenuCommandHandler( this.addApplication_Handler );
			AddNewMenuItem( this.addApplication );

			// OR keeps any verbs already enabled and adds refresh, which routes to OnRefresh.
			this.MMC_Verbs |= (int)Verbs.MMC_VERB_REFRESH;

			this.helpFile = Resources.Resource_HelpFile_ApplicationNode.GetString();
		}

		/// <summary>
		/// Appends the subnodes to the current node
		/// </summary>
		private void AppendSubNodes()
		{
			// Makes repeated expansions do nothing until OnRefresh clears the flag.
			if( this.childsInitialized )
				return;

			this.AppendApplications();

			this.childsInitialized = true;
		}
		#endregion

		#region public methods

		/// <summary>
		/// overridden OnExpand
		/// </summary>
		public override void OnExpand()
		{
			try
			{
				this.AppendSubNodes();
			}
			catch( ConnectionException )
			{
				// Uses the lost-server text by default and switches to the close-MMC text when
				// CheckServer returns true; the return then skips base.OnExpand.
				string message = Resources.Resource_LostServerException_Text.GetString();
				if( this.applicationsModel.CollaborationModel.ServerModel.CheckServer() )
				{
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox( message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning );
				return;
			}

			base.OnExpand();
		}

		/// <summary>
		/// overriden OnRefresh
		/// </summary>
		public override void OnRefresh()
		{
			// If CheckOpenForms returns false, the refresh is abandoned and the current children
			// and flag are left unchanged.
			if( !snapin.CheckOpenForms( this ) )
				return;

			// The flag is cleared before reloading so that AppendSubNodes rebuilds the children
			// from the refreshed model.
			this.childsInitialized = false;

			try
			{
				this.applicationsModel.Refresh();
				this.AppendSubNodes();
			}
			catch( ConnectionException )
			{
				string message = Resources.Resource_LostServerException_Text.GetString();
				if( this.applicationsModel.CollaborationModel.ServerModel.CheckServer() )
				{
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox( message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning );
				return;
			}

			base.OnRefresh();
		}

		/// <summary>
		/// selects the node when it is double-clicked
		/// </summary>
		public override void OnDblClick()
		{
			this.Select();
			base.OnDblClick();
		}

		void node_OnDeleteEvent( object sender, NodeEventArgs args )
		{

		}
		#endregion

		#region private methods
		private void AppendApplications()
		{
			// get the applications

			this.DeleteAllSubItems();

			BaseNode newNode;
			ApplicationModel applicationModel;

			foreach( LANSANIA.Server.Definition.Models.ApplicationInfo config in this.applicationsModel.ApplicationInfos )
			{
				// Each child gets its own ApplicationModel wrapping one ApplicationInfo together
				// with the shared collaboration and applications models.
				applicationModel = new ApplicationModel( this.Snapin.LogManager, this.collaborationModel, this.applicationsModel, config );
				newNode = new ApplicationNode( this.Snapin, applicationModel );

				newNode.OnDeleteEvent += new NodeNotificationHandler( this.node_OnDeleteEvent );

				this.InsertItem( newNode );
			}
		}

		private void addApplication_Handler( object item, BaseNode node )
		{
			// Server reachability is checked before rights, so an unreachable server shows the
			// lost-server box and never reaches AllowAction.
			if( !this.collaborationModel.ServerModel.CheckServer() )
			{
				string message = Resources.Resource_LostServerException_Text.GetString();
				snapin.ShowMessageBox( message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning );
				return;
			}

			if( !this.collaborationModel.AllowAction( ProtectionType.AdminUser ) )
			{
				this.Snapin.ShowMessageBox( Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information );
				return;
			}

			// Settings carries values between this node and the wizard; OnWizardPageClosed later
			// reads the "Application" entry from the same dictionary.
			this.wizard = new Wizards.NewApplication.WizardForm();
			this.wizard.Settings.Add( "IsLocal", ( this.snapin as Configuration.AISSnapIn ).LocalAIS );
			this.wizard.Settings.Add( "CollaborationModel", this.collaborationModel );
			this.wizard.Settings.Add( "Node", this );

			ShowWizard( this.wizard );
		}

		public override void OnWizardPageCanceled( object sender, EventArgs e )
		{
			try
			{
				base.OnWizardPageCanceled( sender, e );
				// After a cancel, the list is reloaded from the server and the wizard reference is
				// dropped.
				this.OnRefresh();
				this.wizard = null;
			}
			catch( System.Runtime.InteropServices.SEHException ex )
			{
				// Logging is wrapped so that a SocketException from the log manager is swallowed
				// instead of escaping the callback.
				try
				{
					this.snapin.LogManager.Append( LogLevel.Error, ex, "Error in canceling the wizard", "Wizard" );
				}
				catch( SocketException )
				{
				}
			}
			catch( Exception ex )
			{
				try
				{
					this.snapin.LogManager.Append( LogLevel.Error, ex, "Error in canceling the wizard", "Wizard" );
				}
				catch( SocketException )
				{
				}
			}
		}

		public override void OnWizardPageClosed( object sender, EventArgs e )
		{
			ApplicationNode admAppNode = null;

			// With no wizard from this node pending, there is no new application to add, so the
			// node only refreshes.
			if( this.wizard == null )
			{
				base.OnWizardPageClosed( sender, e );
				this.OnRefresh();
				return;
			}

			try
			{
				admAppNode = null;
				// If the entry is missing or is not an ApplicationModel, "as" yields null, the
				// next accesses throw, and the general catch below logs the error.
				ApplicationModel application = this.wizard.Settings[ "Application" ] as ApplicationModel;

				admAppNode = new ApplicationNode( this.Snapin, application );
				this.InsertItem( admAppNode );
				admAppNode.OnDeleteEvent += new NodeNotificationHandler( this.node_OnDeleteEvent );

				// Configuration starts right away only for applications whose info reports
				// HasConfiguration.
				if( application.ApplicationInfo.HasConfiguration )
				{
					admAppNode.StartConfiguration();
				}

				// call base class for all necessary functions
				base.OnWizardPageClosed( sender, e );
				// Cleared only after the base call succeeds; if anything above throws, the
				// reference stays set.
				this.wizard = null;
			}
			catch( System.Runtime.InteropServices.SEHException ex )
			{
				try
				{
					this.snapin.LogManager.Append( LogLevel.Error, ex, "Error in canceling the wizard", "Wizard" );
				}
				catch( SocketException )
				{
				}
			}
			catch( Exception ex )
			{
				try
				{
					this.snapin.LogManager.Append( LogLevel.Error, ex, "", "SnapInBase" );
				}
				catch( SocketException )
				{
				}
			}
		}
		#endregion
	}
}
