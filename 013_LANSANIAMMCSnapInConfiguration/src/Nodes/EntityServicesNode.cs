/*
 * Shows the services of one entity as an MMC scope node, whose result pane holds one
 * EntityServiceNode per ServiceInfo in the services model. Expanding and refreshing both rebuild
 * the children through AppendSubNodes, and the childsInitialized flag keeps repeated expands from
 * rebuilding. Refresh first clears that flag and reloads the model. The New menu command checks
 * that the server can be reached and that the user has admin rights, then shows a wizard. That
 * wizard is kept in a field until it is closed or canceled. On close, the wizard's "Model" setting
 * becomes a new child node, and its configuration is started once when the service has one.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using Syncfusion.Windows.Forms.Tools;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Server.Definition.Models;

using MenuItem = LANSANIA.MMC.Library.MenuItem;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Summary description for EntityServicesNode.
	/// </summary>
	public class EntityServicesNode : ScopeHeaderNode
	{
		/// <summary>
		/// Supplies the collaboration, server and application models used for the server check, the
		/// rights check and the wizard settings.
		/// </summary>
		private	EntityModel			entityModel				= null;
		private EntityServicesModel	entityServicesModel		= null;
		private	MenuItem			addServiceNode;

        /// <summary>
        /// Null when no add-service wizard is in progress; OnWizardPageClosed reads null as nothing
        /// to insert and only refreshes.
        /// </summary>
        WizardForm                  wizard                  = null;
        private string              componentTypeName;

		/// <summary>
		/// Children start uninitialized, so the first expand builds them.
		/// </summary>
		public EntityServicesNode(SnapinBase snapin, EntityModel entityModel, EntityServicesModel entityServicesModel) : base(snapin)
		{
			childsInitialized		= false;
			this.entityModel		= entityModel;
			this.entityServicesModel= entityServicesModel;

			// Initialisiere die Darstellung
			Initialize();
		}

		private void Initialize() 
		{
			// ScopeTreeNode
			DisplayName	= Resources.Resource_ServicesNode_DisplayName.GetString();
            // Import/Export MenuItems des SharedNode
            this.componentTypeName = "Services";
            ImportExportNodeHelper helper = new ImportExportNodeHelper(this, entityServicesModel, Snapin, this.componentTypeName);
			// Symbole im Baum
			OpenImageIndex		= 72;
			ClosedImageIndex	= 73;
			ResultImageIndex	= 73;

			// ResultPane
			// Liste der Spalten
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceName.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceConfigurable.GetString(), ColumnHeaderFormat.Left, 100));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceOrigin.GetString(), ColumnHeaderFormat.Left, 120));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceDescription.GetString(), ColumnHeaderFormat.Left, 120));

			// Definiere New-Menüpunkte
			this.addServiceNode		= new MenuItem(Resources.Resource_ServicesNode_New_Service.GetString(), Resources.Resource_ServicesNode_New_Service_Hint.GetString(),	
				new MenuCommandHandler(this.NewMenuHandler_NewServiceNode));

			// Erstelle New-Menü im Scope Tree
			AddNewMenuItem(this.addServiceNode);


			// MMC-Verbs
			MMC_Verbs |= MMC_VERB.Refresh;
			this.ViewMode = Library.ViewMode.Report;

			helpFile = Resources.Resource_HelpFile_ServiceNode.GetString();
		}

		/// <summary>
		/// Children are built lazily on first expand; when the server connection is lost, a warning
		/// is shown and base.OnExpand is skipped.
		/// </summary>
		public override void OnExpand()
		{
			try
			{
				AppendSubNodes();
			}
			catch (Models.Exceptions.ConnectionException ex)
			{
				// Lost Server
				string message1 = Resource_LostServerException_Text.GetString();

                // Test, ob Server zuerst nur gestoppt wurde
                if (entityServicesModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    string message2 = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }

				snapin.ShowMessageBox(message1, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

                // Returning here skips base.OnExpand after the connection failure.
                return;
			}

			base.OnExpand();
		}

		/// <summary>
		/// Refresh aborts when CheckOpenForms returns false, so the children under an open dialog
		/// are not replaced.
		/// </summary>
		public override void OnRefresh()
		{
            // Dialog von diesem Node ist noch offen
            if (!snapin.CheckOpenForms(this))
			{
				return;
			}

			// Clearing the flag makes AppendSubNodes rebuild instead of returning early.
			childsInitialized	= false;

			try
			{
				// The model is reloaded before the rebuild so the new children reflect the
				// server's current service list.
				entityServicesModel.Refresh();
				AppendSubNodes();
			}
			catch (Models.Exceptions.ConnectionException ex)
			{
				// Lost Server
				string message1 = Resource_LostServerException_Text.GetString();

                // Test ob Server zuerst nur gestoppt wwurde
                if (entityServicesModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    string message2 = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }

				snapin.ShowMessageBox(message1, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				
				return;
			}

			base.OnRefresh();
		}

		public override void OnDblClick()
		{
			// Selects the node before the base handling of the double click.
			Select();
			base.OnDblClick();
		}

		/// <summary>
		/// Clears all existing items before inserting, so a rebuild never duplicates children. The
		/// flag is set only after InitializeChilds returns; if it throws, for example on a lost
		/// connection, the flag stays false and the next expand or refresh tries again.
		/// </summary>
		private void AppendSubNodes() 
		{
			if (childsInitialized)
			{
				return;
			}
			
			this.DeleteAllSubItems();
			InitializeChilds();

			childsInitialized = true;
		}

		/// <summary>
		/// Wraps each ServiceInfo in its own EntityServiceModel, built from the log manager, the
		/// collaboration model and this services model, then in a node that is inserted as a child;
		/// an empty list leaves the node without children.
		/// </summary>
		private void InitializeChilds()
		{
			BaseNode			node;
			EntityServiceModel	model;
		
			foreach(ServiceInfo serviceInfo in entityServicesModel.EntityServiceInfos) 
			{
				model	= new EntityServiceModel(base.Snapin.LogManager, entityModel.CollaborationModel, entityServicesModel, serviceInfo);
				node	= new EntityServiceNode(base.Snapin, model);

				((EntityServiceNode)node).OnDeleteEvent		+= new NodeNotificationHandler(node_OnDeleteEvent);
				InsertItem(node);
			}
		}

		private void node_OnDeleteEvent(object sender, NodeEventArgs args)
		{
		}

		/// <summary>
		/// Checks run in order: server reachable, then admin rights, then the wizard; either failed
		/// check shows a message and stops.
		/// </summary>
		private void NewMenuHandler_NewServiceNode(object item, BaseNode node) 
		{
			if (!this.entityModel.CollaborationModel.ServerModel.CheckServer())
			{
				this.snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}

            if (!this.entityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                this.Snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient.GetString(),
                    Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }

		    // A wizard that was neither closed nor canceled is shown again with the settings it
		    // already has.
		    if (this.wizard == null)
			{
				this.wizard	= new WizardForm(AdapterExtensionType.EntityServiceNode);
				// The wizard pages read these entries by their string keys, so renaming a key here
				// breaks them.
				this.wizard.Settings.Add("Node",								this);
				this.wizard.Settings.Add("EntityServicesModel",                 this.entityServicesModel);
				this.wizard.Settings.Add("EntityModel",                         this.entityModel);
				this.wizard.Settings.Add("CollaborationModel",					entityModel.ApplicationModel.CollaborationModel);
				this.wizard.Settings.Add("ApplicationInfo",						entityModel.ApplicationModel.ApplicationInfo);
				this.wizard.Settings.Add("NodeType",							AdapterExtensionType.EntityServiceNode);
				this.wizard.Settings.Add("ParentPath",                          entityServicesModel.ParentPath);
			}
			ShowWizard(wizard);
		}

		// Nach dem der Wizard abgebrochen wurde
		public override void OnWizardPageCanceled(object sender, EventArgs e)
		{
			// The wizard is reset only when the base cancel succeeds; if it throws, the error is
			// logged and the wizard object is kept.
			try 
			{
				base.OnWizardPageCanceled(sender, e);
				wizard		= null;
			}
			catch(System.Runtime.InteropServices.SEHException ex)
			{
				try
				{
					snapin.LogManager.Append(LogLevel.Error,ex,"Error in canceling the wizard","Wizard");
				}
				catch (System.Net.Sockets.SocketException sockEx) 
				{
				}
			}
			catch(Exception ex)
			{
				try
				{
					snapin.LogManager.Append(LogLevel.Error,ex,"Error in canceling the wizard","Wizard");
				}
				catch (System.Net.Sockets.SocketException sockEx) 
				{
				}
			}		
		}

		public override void OnWizardPageClosed(object sender, EventArgs e)
		{
			if (wizard == null)
			{
				base.OnWizardPageClosed(sender, e);
				OnRefresh();
				return;
			}

			try 
			{
				// The "Model" entry is expected to be stored by the wizard. If it is missing or of
				// another type, the as cast yields null, model.ServiceInfo throws, and the general
				// catch below logs the error and resets the wizard.
				EntityServiceModel	model	= this.wizard.Settings["Model"] as EntityServiceModel;

				// The new node is inserted directly, without reloading the service list from the
				// server.
				EntityServiceNode	node	=  new EntityServiceNode(base.Snapin, model);
				InsertItem(node);

                // Starte einmalig die Configuration, wenn es eine gibt
                if (model.ServiceInfo.HasConfiguration)
                {
                    node.StartConfiguration();
                }

				base.OnWizardPageClosed(sender, e);
				// Reset here and, after an error, in the catches below, so the next add builds a
				// fresh wizard.
				wizard	= null;
			}
			catch(System.Runtime.InteropServices.SEHException ex)
			{
				wizard	= null;
				try
				{
					snapin.LogManager.Append(LogLevel.Error,ex,"Error in canceling the wizard","Wizard");
				}
				catch (System.Net.Sockets.SocketException sockEx) 
				{
				}
			}
			catch(Exception ex)
			{
				wizard	= null;
				try
				{
					snapin.LogManager.Append(LogLevel.Error,ex,"Error in canceling the wizard","Wizard");
				}
				catch (System.Net.Sockets.SocketException sockEx) 
				{
				}
			}		
		}
	}
}
