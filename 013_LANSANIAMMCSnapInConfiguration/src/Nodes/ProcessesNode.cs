/*
 * Shows processes as a console tree node in one of two forms. The root node lists processes
 * without a category and adds one child ProcessesNode per category name; a category node lists
 * only the processes in its own category. Children are built lazily by AppendSubNodes under the
 * childsInitialized flag, which OnRefresh clears after reloading the model. The New menu checks
 * the server and admin rights, then opens a single reused WizardForm. When that wizard closes, the
 * ProcessModel it produced becomes a ProcessNode, the wizard field is cleared and the node
 * refreshes.
 */
using System;
using System.Collections;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Knotenklasse für Prozesse
	/// </summary>
	public class ProcessesNode :
		ScopeHeaderNode
    {
        #region Properties
		/// <summary>
		/// Holds the wizard that is currently pending. It is null when the next New should build a
		/// fresh one, and both wizard handlers set it back to null.
		/// </summary>
		protected WizardForm wizard;
		/// <summary>
		/// The root node and every category node it creates share this one model instance, so a
		/// single Refresh updates the data for all of them.
		/// </summary>
		protected ProcessesModel processesModel;

		protected MenuItem addProcess;

        /// <summary>
        /// A null or empty category name makes this the root node. isCategoryNode is derived once
        /// in the constructor and decides both the DisplayName and which processes InitializeChilds
        /// lists.
        /// </summary>
        string categoryName;
        bool isCategoryNode;

		string componentTypeName;
        #endregion
        #region Constructors

		/// <summary>
		/// Passing "Billing" gives a category node titled Billing, while null or "" gives the root
		/// node. childsInitialized is cleared before Initialize so the first expand builds the
		/// children.
		/// </summary>
		public ProcessesNode(SnapinBase snapin, ProcessesModel processesModel, string categoryName) : base(snapin)
		{
			this.categoryName = categoryName;
			this.isCategoryNode = categoryName != null && categoryName.Length > 0;
			childsInitialized = false;
			this.processesModel = processesModel;
            

			this.Initialize();
		}

		#endregion Constructors

		#region protected/private methods

		/// <summary>
		/// Initialisiert den Knoten
		/// </summary>
		protected void Initialize()
		{
			this.DisplayName = isCategoryNode ? categoryName : Resource_ProcessesNode_DisplayName.GetString();
			componentTypeName = "Processes";
			ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, this.processesModel, base.Snapin, componentTypeName);
			
			// Symbole setzen
			this.SetIcons();
		
			// additional Header
			this.Headers.Add(new MMCColumnHeader(Resource_ProcessesNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resource_ProcessesNode_ColumnHeader_ExposeViaWebService.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resource_ProcessesNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 250));
			
			// context menues
			addProcess = new MenuItem(Resource_ProcessesNode_New_Process.GetString(), Resource_ProcessesNode_New_Process_Hint.GetString(), new MenuCommandHandler(this.NewMenuHandler_NewProcess));
			// The New item is wired to NewMenuHandler_NewProcess, which runs the server and rights
			// checks before any wizard is shown.
			this.AddNewMenuItem(addProcess);

			// die "Neu" Methode muss aufgerufen werden dürfen
			this.MMC_Verbs |= 64u;
			// nur ein ausgewähltes Element gleichzeitig zulässig
			this.ViewMode = ViewMode.SingleSelect;

			this.helpFile = Resource_HelpFile_ProcessNode.GetString();
		}
		

		/// <summary>
		/// Symbole setzen
		/// </summary>
		private void SetIcons()
		{
			this.OpenImageIndex = 26;
			this.ClosedImageIndex = 26;
			this.ResultImageIndex = 26;
		}

		/// <summary>
		///  Wird beim Refresh aufgerufen
		/// </summary>
		public override void OnRefresh()
		{
			// When CheckOpenForms returns false, the refresh is skipped entirely and the current
			// children and flag stay as they are.
			if (!snapin.CheckOpenForms(this))
				return;
			
			// The flag must be cleared first, or AppendSubNodes would return at once instead of
			// deleting and rebuilding the children from the reloaded model.
			childsInitialized = false;
			try
			{
				// A ConnectionException from the reload or the rebuild skips base.OnRefresh and
				// shows the lost-server message instead.
				processesModel.Refresh();
				this.AppendSubNodes();
				base.OnRefresh ();
			}
			catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (processesModel.CollaborationModel.ServerModel.CheckServer())
				{
					string messageReload = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
			}
		}


		/// <summary>
		/// Handler für das Neu Menü
		/// </summary>
		private void NewMenuHandler_NewProcess(object item, BaseNode node)
		{
			// An unreachable server stops the handler here with a message, before any rights check
			// or wizard is involved.
			if (!processesModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
				return;
			}
			
			try
			{
				
				// Only a caller who passes the AdminUser protection check may create a process.
				if (!processesModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
				{
					base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Information);
					return;
				}

				// The form is built once and reused until a close or cancel handler nulls the
				// field. The four settings keys are how the wizard receives this node, the model,
				// the local flag and the target category.
				if(wizard == null)
				{
					wizard = new WizardForm();
					wizard.Settings.Add("Node", this);
					wizard.Settings.Add("ProcessesModel", this.processesModel);
					wizard.Settings.Add("IsLocal", ((AISSnapIn)this.snapin).LocalAIS);
					wizard.Settings.Add("Category", this.categoryName);
				}
				this.ShowWizard(this.wizard);
			}
			catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (processesModel.CollaborationModel.ServerModel.CheckServer())
				{
					string messageReload = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
			}
		}

		#endregion protected/private methods

		#region Methods

        /// <summary>
        /// Cancel only discards the wizard, and no node is added. Any exception is logged, and a
        /// SocketException raised while logging is swallowed.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, EventArgs e)
		{
			try
			{
				base.OnWizardPageCanceled (sender, e);

				this.wizard = null;
			}
			catch (System.Runtime.InteropServices.SEHException exC)
			{
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, exC, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
			catch(Exception ex)
			{
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, ex, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
		}

		public override void OnWizardPageClosed(object sender, EventArgs e)
		{
            // With no wizard pending, for example after a cancel, closing only runs the base
            // handler and refreshes.
            if (this.wizard == null)
			{
				base.OnWizardPageClosed (sender, e);
				this.OnRefresh();
				return;
			}
			try
			{
				// The wizard is expected to leave the created process under the key
				// "ProcessModel".
				ProcessModel newInfo = this.wizard.Settings["ProcessModel"] as ProcessModel;
				try
				{
					// The new node is inserted at once, and its configuration dialog starts right
					// away when the process reports HasConfiguration.
					ProcessNode newNode = new ProcessNode(base.Snapin, newInfo);
					this.InsertItem(newNode);

                    // show configuration dialog if available
                    if (newInfo.ProcessInfo.HasConfiguration)
                        newNode.StartConfiguration();
				}
				catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
				{
					// If the connection is lost while the node is created, the user sees the
					// message and the server is checked again, then execution goes on to reset the
					// wizard.
					this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
					processesModel.CollaborationModel.ServerModel.CheckServer();
				}

				this.wizard = null;
			}
			catch (System.Runtime.InteropServices.SEHException exC)
			{
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, exC, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
			catch(Exception ex)
			{
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, ex, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
			finally
			{
				// The finally block runs on every path, so the wizard is always cleared, the base
				// handler always runs and OnRefresh rebuilds the children from the reloaded model.
				this.wizard = null;
				base.OnWizardPageClosed (sender, e);
				this.OnRefresh();
			}
		}
		
		public override void OnExpand()
		{
			try
			{
				// Children are built on the first expand only. Later expands find
				// childsInitialized set and go straight to the base class.
				this.AppendSubNodes();
				base.OnExpand ();
			}
			catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (processesModel.CollaborationModel.ServerModel.CheckServer())
				{
					string messageReload = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
			}
		}

		public override void OnDblClick()
		{
			// selectiere den aktuellen Knoten (wird u.a. für die Ansicht der entsprechenden Ribbons benötigt)
			this.Select();

			// Kindobjecte anzeigen
			base.OnDblClick ();
		}

		#endregion Methods

		#region ITaskpadBaseNode Member

		// Kindobjecte beim Expand anhängen (AppendSubNodes), nicht im Konstruktor
		// wegen möglicher rekursion
		protected void AppendSubNodes()
		{
			if (this.childsInitialized)
				return;

			// Löschen der eventuell vorhandenen Childs
			this.DeleteAllSubItems();

			// Childs der vorhandenen Prozesse hinzufügen
			this.InitializeChilds();

			// The flag is set only after InitializeChilds returns, so an exception partway through
			// leaves it false and the next expand or refresh tries again.
			this.childsInitialized = true;
		}

		/// <summary>
		/// Hilfsmethode für AppendSubNodes
		/// </summary>
		protected void InitializeChilds()
		{
			// Only the root node creates category children, which limits nesting to one level.
			if (!isCategoryNode)
			{
				SortedList categories = this.processesModel.CategoryNames();
				foreach (string category in categories.Values)
				{
					ProcessesNode categoryNode = new ProcessesNode(snapin, this.processesModel, category);
					this.InsertItem(categoryNode);
				}
			}
			foreach (ProcessInfo processInfo in this.processesModel.ProcessInfos)
			{
				// A category node takes a process whose Category equals its name, compared
				// case-sensitively, and the root takes processes whose Category is null or empty.
				// For example, a process with Category "Billing" appears under the Billing node
				// and not under the root.
				if ((isCategoryNode && categoryName.Equals(processInfo.Category)) || (!isCategoryNode && (processInfo.Category == null || processInfo.Category.Length == 0)))
				{
					// Each child gets its own ProcessModel built on the shared collaboration model
					// and processes model.
					ProcessModel processModel = new ProcessModel(base.Snapin.LogManager, processesModel.CollaborationModel, processesModel, processInfo);

					BaseNode newNode = new ProcessNode(base.Snapin, processModel);
					this.InsertItem(newNode);
				}
			}
		}
		#endregion
	}
}
