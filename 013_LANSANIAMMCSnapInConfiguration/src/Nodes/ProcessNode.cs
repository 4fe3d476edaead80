/*
 * Represents one process definition from a ProcessModel as a node in the configuration snap-in. It
 * shows the process in result-pane columns and offers menu entries to run it or open its
 * properties. Before running, deleting or editing, it checks that the server is reachable and that
 * the process still exists. The property sheet is assembled at runtime from general,
 * execution-settings, component-configuration and detail pages. Closing or cancelling the sheet
 * writes the component configuration back through the model. currentCategory is captured when the
 * pages are built and compared afterwards to decide whether the category tree must be refreshed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Branding;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Process;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition.Models.Contexts;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Process.DetailPage;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;


namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Acts as the model-backed data source for the general, process, detail and categorisation
	/// property pages through explicit interface implementations.
	/// </summary>
	public class ProcessNode : BaseResultListNode, IDetailPropertyPage, IProcessPage, ICategorisationPage, IHelpNode
	{
		/// <summary>
		/// Kept as a field so SetIcons can gray it out whenever the process cannot be run.
		/// </summary>
		private LANSANIA.MMC.Library.MenuItem executeProcess;
		private LANSANIA.MMC.Library.MenuItem processProperties;
		/// <summary>
		/// Category snapshot taken in CreateRuntimePropertyPages; RefreshCategories compares
		/// against it, and it stays null until the sheet has been built once.
		/// </summary>
		private string currentCategory = null;
		/// <summary>
		/// Lazily filled cache for GetAssemblyComponentProxy; it stays null while the lookup yields
		/// null, so the costly request is repeated on the next call.
		/// </summary>
		private AssemblyComponentProxy assemblyComponentProxy = null;
		private string componentTypeName = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="snapin">snapin</param>
		/// <param name="processModel">aktuelles Process-Model</param>
		public ProcessNode(SnapinBase snapin, ProcessModel processModel)
			: base(snapin, processModel)
		{
			this.supportRunTimePropertyPages = true;

			this.Initialize();
		}

		public override void Initialize()
		{
			this.InitializeIcons();

			// displayName must be set before the property sheet caption below is formatted from
			// it.
			this.displayName = this.Model.ProcessInfo.DisplayName;
			this.componentTypeName = "Processes";

			// import/export node helper
			new ImportExportNodeHelper(this, this.Model, base.Snapin, this.componentTypeName);

			this.PropertySheetCaption = Resource_ProcessNode_PropertySheet_Caption.GetString(this.displayName);

			// Top MenuItems
			this.executeProcess = new LANSANIA.MMC.Library.MenuItem(
				Resource_ProcessNode_ExecuteProcess.GetString(),
				Resource_ProcessNode_ExecuteProcess_Hint.GetString(),
				this.MenuHandler_ExecuteProcess);

			base.AddTopMenuItem(this.executeProcess);

			// Separator entry with "-" as text and no hint, placed between the execute and
			// properties entries.
			LANSANIA.MMC.Library.MenuItem topSeparator = new LANSANIA.MMC.Library.MenuItem("-", (string)null);
			topSeparator.Separator = true;
			base.AddTopMenuItem(topSeparator);

			this.processProperties = new LANSANIA.MMC.Library.MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
			this.processProperties.Handler += new MenuCommandHandler(this.processProperties_Handler);

			base.AddTopMenuItem(this.processProperties);

			// Runs only after executeProcess exists, because SetIcons sets its Grayed state.
			this.SetIcons();

			// ORs an extra verb bit into the flags, keeping the bits already set.
			this.MMC_Verbs |= 8u;

			this.helpFile = Resource_HelpFile_ProcessNode.GetString();
		}

		/// <summary>
		/// Liefert das AssemblyComponentProxy für den zu diesem ProcessModel gehörenden ProcessInfo.
		/// Wird ein null zurückgeliefert gab es Probleme bei der AssembliesProxy-Anfrage beim zentralen Element (Server).
		/// ACHTUNG: Aufwendiger Methodenaufruf mit XML-Processing!
		/// </summary>
		/// <returns>AssemblyComponentProxy mit detaillierten Informationen zur Assembly sowie Verweise auf die ProcessInfos im Store</returns>
		private AssemblyComponentProxy GetAssemblyComponentProxy()
		{
			// The result is cached on the node, so later Version and Date reads do not repeat the
			// XML-heavy server request.
			if (this.assemblyComponentProxy == null)
			{
				this.assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(this.Model.CollaborationModel.GetAssembliesProxy(), AssemblyType.Process, this.Model.ProcessInfo);
			}

			return this.assemblyComponentProxy;
		}


		#region Properties

		/// <summary>
		/// Gibt das zu diesem ProcessInfo-Knoten gehörende Model wieder.
		/// </summary>
		public new ProcessModel Model
		{
			// Because of the `as` cast, this yields null if the base model is not a ProcessModel.
			get { return base.Model as ProcessModel; }
			set { base.Model = value; }
		}

		#endregion


		#region IconBehavior

		private void InitializeIcons()
		{
			this.DisabledOpenIcon = Icons.Process_Disabled;
			this.DisabledClosedIcon = Icons.Process_Disabled;
			this.DisabledResultIcon = Icons.Process_Disabled;

			this.NotConfiguredOpenIcon = Icons.Process_NotConfigured;
			this.NotConfiguredClosedIcon = Icons.Process_NotConfigured;
			this.NotConfiguredResultIcon = Icons.Process_NotConfigured;

			this.DefaultOpenIcon = Icons.Process_Open;
			this.DefaultClosedIcon = Icons.Process_Closed;
			this.DefaultResultIcon = Icons.Process_Closed;
		}

		protected override void SetIcons()
		{
			base.SetIcons();

			// Reset first so the entry is enabled again once an earlier error condition has
			// cleared.
			this.executeProcess.Grayed = false;

			// Grayed bei Fehlern
			if (!this.Model.IsReferencing || !this.Model.IsConfigured || !this.Model.ExecutableViaSchedule)
			{
				this.executeProcess.Grayed = true;
			}
		}

		#endregion // IconBehavior


		#region GetResultPaneName
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case 0:
					return this.Model.ProcessInfo.DisplayName;

				case 1:
					// Only the first integration method is considered; with no methods the column
					// shows Yes. Example: first entry ExposeViaWebService false, second true,
					// gives No.
					if (this.Model.ProcessInfo.IntegrationMethodInfos == null
						|| this.Model.ProcessInfo.IntegrationMethodInfos.Count == 0
						|| this.Model.ProcessInfo.IntegrationMethodInfos[0].ExposeViaWebService == true)
					{
						return Resource_Yes.GetString();
					}
					else
					{
						return Resource_No.GetString();
					}

				case 2:
					return this.Model.ProcessInfo.Description;

				default:
					return base.GetResultPaneName(column);
			}
		}
		#endregion // GetResultPaneName

		#region MenueHandler

		private void MenuHandler_ExecuteProcess(object item, BaseNode node)
		{
			// Server reachability is checked before existence, so a lost connection gives its own
			// warning instead of a missing-node message.
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				this.Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return;
			}

			if (!this.Exists())
			{
				return;
			}

			this.StartProcess();
		}

		#endregion // MenueHandler


		public void StartProcess()
		{
			// Checked again here so that callers other than the menu handler also cannot start a
			// process that has already been removed.
			if (this.Exists()) // Knoten nicht mehr vorhanden??
			{
				this.Model.StartProcess(this.Snapin);
			}
		}

		private bool Exists()
		{
			// The lookup in the process collection is keyed by ProcessInfo.Name, not by the
			// display name.
			string displayName = this.Model.ProcessInfo.Name;
			// A null entry means the process is gone. The user is told, an error is logged, and
			// the parent is refreshed and selected so the stale node leaves the tree.
			if (this.Model.CollaborationModel.ProcessesModel.ProcessInfos[displayName] == null)
			{
				//GeneralNodeExistsException
				this.Snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());

				this.Model.LogManager.Append(LogLevel.Error, Resource_GeneralNodeExistsException.GetString() + " :" + displayName);

				if (base.ParentNode != null)
				{
					base.ParentNode.OnRefresh();
					base.ParentNode.Select();
				}

				return false;
			}

			return true;
		}

		#region IHelpNode

		string IHelpNode.HelpLink
		{
			get
			{
				return Resource_HelpFile_ProcessNode_PropertyPage.GetString();
			}
		}
		#endregion // IHelpNode



		#region IDetailpropertyPage
		string IDetailPropertyPage.Description
		{
			get
			{
				return this.Model.ProcessInfo.Description;
			}
			set
			{
				this.Model.ProcessInfo.Description = value;
			}
		}

		DateTime IDetailPropertyPage.DateCreated
		{
			get
			{
				// Stored timestamps are passed through CommonHelpers.ToLocalTime before being
				// shown.
				return CommonHelpers.ToLocalTime(this.Model.ProcessInfo.DateCreated);
			}
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get
			{
				return CommonHelpers.ToLocalTime(this.Model.ProcessInfo.DateModified);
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

		#region IProcessPage

		string IProcessPage.ProcessName
		{
			get
			{
				return this.Model.ProcessInfo.AssemblyName;
			}
		}

		string IProcessPage.Version
		{
			get
			{
				try
				{
					// Any failure, including a null proxy, falls through to the catch and yields
					// the Unknown text.
					string assemblyFQN = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					int vPos1 = assemblyFQN.IndexOf("=");
					int vPos2 = assemblyFQN.IndexOf(",", vPos1);
					string version = assemblyFQN.Substring(vPos1 + 1, vPos2 - vPos1 - 1);

					return version;
				}
				catch (Exception)
				{
					return Resource_Unknown.GetString();
				}

			}
		}

		string IProcessPage.Date
		{
			get
			{
				try
				{
					// DateTime.MinValue counts as "no date" and shows an empty string. The second
					// proxy call is served from the cache.
					return ((GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue) ?
						CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() : "");
				}
				catch (Exception)
				{
					return Resource_Unknown.GetString();
				}
			}
		}

		#endregion // IProcessPage

		/// <summary>
		/// Startet die Konfigurationsseiten der geschachtelten Componenten.
		/// </summary>
		public void StartConfiguration()
		{
			// Pages open automatically only for an unconfigured process; a configured one is left
			// alone.
			if (!this.Model.ProcessInfo.IsConfigured)
			{
				this.ShowPropertyPages();
			}
		}

		/// <summary>
		/// Determines if the containing PropertyPages can be invoked.
		/// </summary>
		/// <returns>TRUE, if the PropertyPages are allowed to be shown, FALSE otherwise.</returns>
		protected override bool CanOpenPropertyPage()
		{
			// Opening requires both a reachable server and update rights, checked in that order,
			// each with its own message.
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				this.Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return false;
			}

			if (this.Model.CanUpdate(false))
			{
				return true;
			}
			else
			{
				base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);

				return false;
			}
		}

		/// <summary>
		/// Creates all PropertyPage objects dynamically for this node.
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			this.propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			this.propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			// Snapshot of the category before the user can edit it on the general page.
			this.currentCategory = this.Model.ProcessInfo.Category;

			base.AddPropertyPage(
				Resource_PropertyPage_General_Caption.GetString(),
				typeof(CategoryPage));

			// The execution settings page is added only when at least one integration method
			// exists. It gets the first method plus the change flag through Settings, and
			// OnPropertyPageApplied reads the flag back.
			if (this.Model.ProcessInfo.IntegrationMethodInfos != null
				&& this.Model.ProcessInfo.IntegrationMethodInfos.Count > 0)
			{
				this.propertySheet.Settings.Add("ProcessIntegrationMethodInfo", this.Model.ProcessInfo.IntegrationMethodInfos[0]);
				this.propertySheet.Settings.Add("ProcessIntegrationMethodInfoChanged", this.Model.ProcessIntegrationMethodInfoChanged);

				base.AddPropertyPage(
					Resource_PropertyPage_Process_ExecutionSettingsPropertyPage_Caption.GetString(),
					typeof(ExecutionSettingsPropertyPage));
			}

			// jetzt Konfigurationsseiten des Prozesses anzeigen
			try
			{
				// If Context is not a ContextBase, context is null and the next line throws. The
				// generic catch then logs it and the Details page is still added.
				ContextBase context = this.Model.ProcessInfo.Context as ContextBase;
				ComponentBase component = context.Component;

				PropertyPage[] configurationPages;
				Type pageType;
				bool activateApply;
				this.Model.CreateRuntimePropertyPagesHelper(
					ref this.propertySheet,
					component,
					context.IsConfigured,
					context.DisplayName,
					out configurationPages,
					out activateApply,
					out pageType);

				// pageType and activateApply are only replaced when the helper enables apply and
				// returns a type; otherwise earlier values stay.
				if (activateApply && pageType != null)
				{
					this.pageType = pageType;
					this.activateApply = activateApply;
				}

				// The component's own configuration pages sit between the general/execution pages
				// and the Details page.
				foreach (PropertyPage page in configurationPages)
				{
					base.AddPropertyPage(page);
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				string message = Resource_LostServerException_Text.GetString();
				// If the server answers again by now, the message asks the user to close the
				// console instead of reporting a lost server.
				if (this.Model.CollaborationModel.ServerModel.CheckServer())
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();

				this.Snapin.ShowMessageBox(
					message,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (this.Model.CollaborationModel.ServerModel.CheckServer())
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();

				this.Snapin.ShowMessageBox(
					message,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error on loading property pages from process");
			}

			// Added after the try block so the Details page is present even when loading component
			// pages failed.
			base.AddPropertyPage(
				Resource_PropertyPage_Details_Caption.GetString(),
				typeof(DetailPage));
		}

		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			try
			{
				// Convert.ToBoolean returns false for null, so a missing flag value skips the
				// integration method update.
				if (Convert.ToBoolean(this.propertySheet.Settings["ProcessIntegrationMethodInfoChanged"]))
				{
					this.Model.UpdateIntegrationMethod();
				}

				base.OnPropertyPageApplied(sender, e);
			}
			catch (ConnectionException)
			{
				this.Snapin.ShowMessageBox(
					Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (SynchronizationConflictException)
			{
				((Form)this.propertySheet).Close();

				this.Snapin.ShowMessageBox(
					Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
		}

		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				// The configuration is saved before the base close handling, so the base class and
				// the category refresh see the updated ProcessInfo.
				this.UpdateConfiguration();

				base.OnPropertyPageClosed(sender, e);

				this.RefreshCategories();

				if (this.ParentNode is ProcessesNode)
				{
					this.ParentNode.OnRefresh();
					this.ParentNode.Select();
				}
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (this.Model.CollaborationModel.ServerModel.CheckServer())
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();

				this.Snapin.ShowMessageBox(
					message,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				// Erst hier
				base.OnPropertyPageClosed(sender, e);

				// in jedem Fall
				this.RefreshCategories();

				throw ex;
			}
			finally
			{
				// The node is refreshed on every outcome, including the rethrown exception.
				this.OnRefresh();
			}
		}

		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				// Even on cancel, any configuration the component page helper returns is saved to
				// the server.
				this.UpdateConfiguration();

				base.OnPropertyPageCanceled(sender, e);

				this.RefreshCategories();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (this.Model.CollaborationModel.ServerModel.CheckServer())
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();

				this.Snapin.ShowMessageBox(
					message,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				// Erst hier
				base.OnPropertyPageCanceled(sender, e);

				// in jedem Fall
				this.RefreshItem();
				this.RefreshCategories();

				throw ex;
			}
		}

		private void UpdateConfiguration()
		{
			// A null result means there is nothing to store; ProcessInfo, displayName and icons
			// then stay unchanged.
			string configuration = this.Model.OnPropertyPageAppliedHelper();

			if (configuration == null)
			{
				return;
			}
			else
			{
				this.Model.ProcessInfo.Configuration = configuration;
			}

			try
			{
				this.Model.UpdateProcessInfo();
			}
			catch (SynchronizationConflictException)
			{
				((Form)this.propertySheet).Close();

				this.Snapin.ShowMessageBox(
					Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				// Naming and license failures are turned into PropertySheetException, which the
				// close and cancel handlers catch and rethrow.
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			catch (LicenseException le)
			{
				throw new PropertySheetException(le.Message);
			}

			this.displayName = this.Model.ProcessInfo.DisplayName;

			this.SetIcons();
		}

		public override void OnDelete()
		{
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				this.Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return;
			}

			if (!this.Exists())
			{
				return;
			}

			// Checked in order: server reachable, process still present, delete rights; the first
			// failure ends the method.
			if (!this.Model.CanDelete(false))
			{
				base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			// The confirmation and deletion happen only when a collaboration service is present.
			// base.OnDelete runs afterwards even if the user answered No.
			if (this.Model.CollaborationModel.CollaborationServiceIsNotNull())
			{
				DialogResult answer = this.Snapin.ShowMessageBox(
					Resource_ProcessNode_Delete_Question.GetString(this.Model.ProcessInfo.DisplayName),
					Resource_ProcessNode_Delete_Caption.GetString(),
					MessageBoxButtons.YesNo,
					MessageBoxIcons.Warning);

				if (answer.Equals(DialogResult.Yes))
				{
					this.Model.DeleteProcessInfo();
					this.DeleteItem();
					this.RefreshCategories();
				}
			}

			base.OnDelete();
		}

		private void RefreshCategories()
		{
			BaseNode theParent = this.ParentNode;

			try
			{
				// Refreshes only when the category differs from the snapshot. If the sheet was
				// never opened the snapshot is null, so any non-null category triggers a refresh
				// after a delete.
				if (this.Model.ProcessInfo.Category != this.currentCategory)
				{
					// Climbs while the grandparent is still a ProcessesNode, so the topmost
					// processes node is refreshed. A null ParentNode throws here and the error is
					// only logged.
					while (theParent.ParentNode is ProcessesNode)
					{
						theParent = theParent.ParentNode;
					}

					theParent.OnRefresh();
				}
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error refreshing categories");
			}
		}

		public override void OnDblClick()
		{
			// Unlike the properties menu entry, double-click does not check first that the process
			// still exists.
			this.ShowPropertyPages();
			base.OnDblClick();
		}

		private void processProperties_Handler(object item, BaseNode node)
		{
			if (this.Exists())
			{
				this.ShowPropertyPages();
			}
		}

		#region ICategorisationPage Members

		Image ICategorisationPage.PageImage
		{
			get
			{
				return Resource_Image_Process_Medium.GetImage();
			}
		}

		/// <summary>
		/// The setter writes through to ProcessInfo, although NameUpdateable reports the name as
		/// not editable.
		/// </summary>
		string ICategorisationPage.Name
		{
			get
			{
				return this.Model.ProcessInfo.Name;
			}

			set
			{
				this.Model.ProcessInfo.Name = value;
			}
		}

		string ICategorisationPage.DisplayName
		{
			get
			{
				return this.Model.ProcessInfo.DisplayName;
			}

			set
			{
				this.Model.ProcessInfo.DisplayName = value;
			}
		}

		string ICategorisationPage.Category
		{
			get
			{
				return this.Model.ProcessInfo.Category;
			}

			set
			{
				this.Model.ProcessInfo.Category = value;
			}
		}

		SortedList ICategorisationPage.Categories
		{
			get
			{
				// Offers the category names currently known to the processes model for selection.
				return this.Model.ProcessesModel.CategoryNames();
			}
		}

		bool ICategorisationPage.NameUpdateable
		{
			get
			{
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
		#endregion // ICategorisationPage

		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			// Base handling runs first, then the error is also recorded in the collaboration event
			// log.
			base.OnPropertySheetThreadException(sender, t);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised(sender, e);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}

	}
}
