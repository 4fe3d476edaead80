/*
 * Shows reports as a console tree node. The root node lists reports without a category and adds
 * one child ReportsNode per category name; a category node lists only the reports in its own
 * category. Children are built lazily by AppendSubNodes under the childsInitialized flag, which
 * OnRefresh clears after reloading the model. The New menu checks the server and admin rights,
 * then opens a reused WizardForm. When it closes, the ReportModel it produced becomes a ReportNode
 * whose property pages open immediately.
 */
using System;
using System.Collections;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Knotenklasse für Reports
	/// </summary>
	public class ReportsNode :
		ScopeHeaderNode
	{
		#region Constructors

		/// <summary>
		/// The collaboration model passed here goes to the wizard and to nodes created from it.
		/// Nodes built in InitializeChilds use reportsModel.CollaborationModel instead.
		/// </summary>
		public ReportsNode(SnapinBase snapin, CollaborationModel collaborationModel, ReportsModel reportsModel, string categoryName) : base(snapin)
		{
			childsInitialized = false;
			this.categoryName = categoryName;
			this.isCategoryNode = categoryName != null && categoryName.Length > 0;
			this.collaborationModel = collaborationModel;
            this.reportsModel = reportsModel;

			this.Initialize();
		}

		#endregion Constructors

		#region protected/private methods

		/// <summary>
		/// Initialisiert den Knoten
		/// </summary>
		private void Initialize()
		{
			// A non-empty category name becomes the node title; otherwise the localized reports
			// title is used.
			this.DisplayName = isCategoryNode ? categoryName : Resource_ConigurationReportsNode_DisplayName.GetString();
			componentTypeName = "Reports";
            ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, this.reportsModel, base.Snapin, componentTypeName);

			this.reports = new System.Collections.Hashtable();

			// Symbole setzen
			this.SetIcons();

			// Spalten Header
			this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_Application.GetString(), ColumnHeaderFormat.Left, 200));
			this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_Entity.GetString(), ColumnHeaderFormat.Left, 200));
			this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 200));

			// context menues
			newReportMenu = new MenuItem(Resource_AIS_SnapIn_Report_New.GetString(), Resource_AIS_SnapIn_Report_New_Hint.GetString());
			// The handler is attached through the Handler event. Choosing New therefore calls
			// newReportMenu_Handler, which runs the server and rights checks first.
			newReportMenu.Handler += new MenuCommandHandler(this.newReportMenu_Handler);			
			this.AddNewMenuItem(newReportMenu);

			this.MMC_Verbs |= 64u;
			this.ViewMode = ViewMode.SingleSelect;

			this.helpFile = Resource_HelpFile_ReportNode.GetString();
		}

		/// <summary>
		/// Symbole setzen
		/// </summary>
		private void SetIcons()
		{
            this.OpenImageIndex = 71;
			this.ClosedImageIndex = 71;
			this.ResultImageIndex = 71;
		}

		/// <summary>
		/// Handler für das Neu Menü
		/// </summary>
		private void newReportMenu_Handler(object item, BaseNode node)
		{
			// An unreachable server stops the handler here with a message, before the rights check
			// or the wizard.
			if (!reportsModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
				return;
			}
			
            {
				// Only a caller who passes the AdminUser protection check may create a report.
				if (!reportsModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
				{
					base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Information);
					return;
				}

				// The form is built once and kept until a wizard handler nulls it. Its settings
				// pass this node, the collaboration model and the target category to the wizard
				// pages.
				if(wizard == null)
				{
					wizard = new WizardForm();
					wizard.Settings.Add("Node", this);
					wizard.Settings.Add("CollaborationModel", this.collaborationModel);
					wizard.Settings.Add("Category", this.categoryName);
				}
				this.ShowWizard(this.wizard);
			}
		}

		#endregion protected/private methods

		#region properties

		/// <summary>
		/// This field is null when no wizard is pending. It is set by newReportMenu_Handler and
		/// cleared by both wizard handlers.
		/// </summary>
		WizardForm wizard;
		CollaborationModel collaborationModel;
		MenuItem newReportMenu;
		string categoryName;
		/// <summary>
		/// This flag is derived in the constructor from a non-empty categoryName and decides the
		/// title and which reports InitializeChilds lists.
		/// </summary>
		bool isCategoryNode;
		string componentTypeName;

		System.Collections.Hashtable reports;
		ReportsModel reportsModel;
		#endregion

		#region Methods

		// methods

		public override void OnWizardPageCanceled(object sender, EventArgs e)
		{
			try
			{
				// Cancel only discards the wizard, and no node is added. Exceptions are logged,
				// and a SocketException raised while logging is swallowed.
				base.OnWizardPageCanceled (sender, e);

				wizard = null;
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
			// With no wizard pending, closing only runs the base handler and refreshes.
			if(wizard == null)
			{
				base.OnWizardPageClosed (sender, e);
				this.OnRefresh();
				return;
			}
			try
			{
				// The wizard is expected to leave the created report under the key "ReportModel".
				ReportModel model = wizard.Settings["ReportModel"] as ReportModel;

				ReportNode node = new ReportNode(base.Snapin, this.collaborationModel, model);

				// The new node subscribes node_OnDeleteEvent, just as the nodes built in
				// InitializeChilds do.
				node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);

				this.InsertItem(node);

				// The property pages open right after insertion. This path does not call
				// OnRefresh, so the inserted node stays as built here.
				node.ShowPropertyPages();

				// The base close handler runs only on this success path. The catch blocks below
				// log the error and clear the wizard without calling it.
				base.OnWizardPageClosed (sender, e);
				// Reset here and, after an exception, in the catches below, so the next New
				// builds a fresh wizard.
				wizard = null;
			}
			catch (System.Runtime.InteropServices.SEHException exC)
			{
				wizard = null;
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, exC, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
			catch(Exception ex)
			{
				wizard = null;
				try{this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Exception, ex, "Error in canceling the wizard", "Wizard");} catch (System.Net.Sockets.SocketException) {}
			}
		}

		/// <summary>
		///  Wird beim Refresh aufgerufen
		/// </summary>
		public override void OnRefresh()
		{
			// When CheckOpenForms returns false, the refresh is skipped and the current children
			// are left as they are.
			if (!snapin.CheckOpenForms(this))
				return;
			
			// Clearing the flag makes AppendSubNodes delete and rebuild the children from the
			// reloaded model.
			childsInitialized = false;
			try
			{
                // After a ConnectionException the method returns early, so base.OnRefresh runs
                // only when the reload and rebuild succeed.
                reportsModel.Refresh();
				this.AppendSubNodes();
			}
			catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
			{
				string message = Resource_LostServerException_Text.GetString();
                if (reportsModel.CollaborationModel.ServerModel.CheckServer())
				{
					string messageReload = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
				return;
			}

			base.OnRefresh ();
		}

		public override void OnExpand()
		{
			try
			{
				// Children are built on the first expand only. If a ConnectionException occurs,
				// the method returns before base.OnExpand.
				this.AppendSubNodes();
			}
			catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException ex)
			{
				string message = Resource_LostServerException_Text.GetString();
                if (reportsModel.CollaborationModel.ServerModel.CheckServer())
				{
					string messageReload = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.Ok, MessageBoxIcons.Exclamation);
				return;
			}

			base.OnExpand ();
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
		private void AppendSubNodes()
		{
			if (childsInitialized)
				return;

			// Löschen der eventuell vorhandenen Childs
			this.DeleteAllSubItems();

			// Childs der vorhandenen Reports hinzufügen
			this.InitializeChilds();

			// The flag is set only after InitializeChilds completes, so a failure partway through
			// lets the next expand or refresh try again.
			this.childsInitialized = true;
		}

		/// <summary>
		/// Hilfsmethode für AppendSubNodes
		/// </summary>
		private void InitializeChilds()
		{
			// Only the root node adds category children, which limits nesting to one level.
			if (!isCategoryNode)
			{
				SortedList categories = this.reportsModel.CategoryNames();
				foreach (string category in categories.Values)
				{
					ReportsNode categoryNode = new ReportsNode(snapin, this.collaborationModel, this.reportsModel, category);
					this.InsertItem(categoryNode);
				}
			}
			foreach (ReportInfo reportInfo in this.reportsModel.ReportInfos)
			{
				// A category node takes a report whose Category equals its name, compared
				// case-sensitively, and the root takes reports whose Category is null or empty.
				// For example, a report with Category "Sales" appears only under the Sales node.
				if ((isCategoryNode && categoryName.Equals(reportInfo.Category)) || (!isCategoryNode && (reportInfo.Category == null || reportInfo.Category.Length == 0)))
				{
					// Each report gets its own ReportModel built on the collaboration model held
					// by reportsModel.
					ReportModel reportModel = new ReportModel(base.Snapin.LogManager, this.reportsModel.CollaborationModel, this.reportsModel, reportInfo);
					BaseNode node = new ReportNode(base.Snapin, this.reportsModel.CollaborationModel, reportModel);
					node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
					this.InsertItem(node);
				}
			}
		}
		#endregion

		private void node_OnDeleteEvent(object sender, NodeEventArgs args)
		{
		}

	}

}
