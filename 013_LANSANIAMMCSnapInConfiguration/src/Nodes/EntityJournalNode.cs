/*
 * Represents one journal integration method of an entity as an MMC result-list node. It picks
 * icons from the method's predefined, referencing and configured flags, and drives the delete and
 * property-sheet flows against the server-backed model. Initialize sets the display name, icons, a
 * Properties menu item, the sheet caption and the help file. When the sheet opens,
 * CanOpenPropertyPage gates it on server reachability, update rights and the referencing flag, and
 * CreateRuntimePropertyPages fills the sheet's settings and pages. The apply, cancel and close
 * handlers then write changes back through the model and re-run SetIcons so the icon follows the
 * new state. The adapter-page values all come from one lazily cached AssemblyComponentProxy, and
 * any failure while reading them shows the "unknown" resource text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;  
using LANSANIA.Adapter.Integration.UI;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;

using MenuItem = LANSANIA.MMC.Library.MenuItem;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Node for a single integration method attached to an entity journal; the typed Model property
	/// exposes both the method (IntegrationMethodInfo) and its journal (JournalInfo).
	/// </summary>
	public class EntityJournalNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
	{
		/// <summary>
		/// Top-level "Properties" menu entry; its handler opens the property sheet only after
		/// Exists confirms the journal is still present.
		/// </summary>
		private MenuItem propertiesMenu;

		/// <summary>
		/// Filled on first use by GetAssemblyComponentProxy and reused by Version, Location and
		/// Date.
		/// </summary>
		private AssemblyComponentProxy assemblyComponentProxy;


		// import/export node's semantics here
		private string componentTypeName;

		/// <summary>
		/// Called with the snap-in and the journal model; all setup is in Initialize.
		/// </summary>
		public EntityJournalNode(SnapinBase snapin, EntityJournalModel entityJournalModel)
			: base(snapin, entityJournalModel)
		{
			// Set before Initialize runs, so the flag is already in place when this node builds
			// its own property pages in CreateRuntimePropertyPages.
			this.supportRunTimePropertyPages = true;

			this.Initialize();
		}

		public override void Initialize()
		{
			// The display name comes from the integration method, not the journal; the caption
			// below formats it, so it must be set first.
			this.displayName = Model.IntegrationMethodInfo.DisplayName;
			// import/export
			this.componentTypeName = "Journals";

			// componentTypeName must already hold "Journals" here, since it is passed into the
			// helper.
			ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, Model, this.Snapin, componentTypeName);

			// InitializeIcons sets journal defaults, and SetIcons then replaces them according to
			// the method kind and picks the image indexes.
			this.InitializeIcons();
			this.SetIcons();

			this.Refresh();

			this.propertiesMenu = new MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
			this.propertiesMenu.Handler += new MenuCommandHandler(this.propertiesMenu_Handler);

			this.AddTopMenuItem(this.propertiesMenu);
			this.MMC_Verbs |= 8u;

			// Uses the displayName assigned at the top of this method.
			this.PropertySheetCaption = Resource_EntityJournalNode_PropertySheet_Caption.GetString(this.displayName);
			this.helpFile = Resource_HelpFile_JournalNode.GetString();
		}

		/// <summary>
		/// Looks the proxy up through the collaboration model's assemblies proxy for the
		/// EntityJournal type and this journal. A null result is not cached, so the lookup is
		/// retried on the next call.
		/// </summary>
		private AssemblyComponentProxy GetAssemblyComponentProxy()
		{
			if (assemblyComponentProxy == null)
				assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(Model.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), AssemblyType.EntityJournal, Model.JournalInfo);

			return this.assemblyComponentProxy;
		}

		/// <summary>
		/// The 'as' cast yields null if the base model is not an EntityJournalModel; almost every
		/// member here dereferences it without a check.
		/// </summary>
		public new EntityJournalModel Model
		{
			get
			{
				return base.Model as EntityJournalModel;
			}

			set
			{
				base.Model = value;
			}
		}

		/// <summary>
		/// Journal icon set used as the starting state; SetIcons overwrites it whenever
		/// IntegrationMethodInfo exists.
		/// </summary>
		private void InitializeIcons()
		{
			DisabledOpenIcon = Icons.Journal_Disabled;
			DisabledClosedIcon = Icons.Journal_Disabled;
			DisabledResultIcon = Icons.Journal_Disabled;

			NotConfiguredOpenIcon = Icons.Journal_NotConfigured;
			NotConfiguredClosedIcon = Icons.Journal_NotConfigured;
			NotConfiguredResultIcon = Icons.Journal_NotConfigured;

			DefaultOpenIcon = Icons.Journal_Open;
			DefaultClosedIcon = Icons.Journal_Closed;
			DefaultResultIcon = Icons.Journal_Closed;
		}

		/// <summary>
		/// Picks one icon family by method kind, then a state within it: not referencing gives
		/// Disabled, referencing but unconfigured gives NotConfigured, otherwise Default. Example:
		/// a predefined, referencing, unconfigured method gets PredefinedMethod_NotConfigured for
		/// all three image indexes.
		/// </summary>
		protected override void SetIcons()
		{
			if (Model.IntegrationMethodInfo != null)
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					DisabledOpenIcon = Icons.PredefinedMethod_Disabled;
					DisabledClosedIcon = Icons.PredefinedMethod_Disabled;
					DisabledResultIcon = Icons.PredefinedMethod_Disabled;

					NotConfiguredOpenIcon = Icons.PredefinedMethod_NotConfigured;
					NotConfiguredClosedIcon = Icons.PredefinedMethod_NotConfigured;
					NotConfiguredResultIcon = Icons.PredefinedMethod_NotConfigured;

					DefaultOpenIcon = Icons.PredefinedMethod_Open;
					DefaultClosedIcon = Icons.PredefinedMethod_Closed;
					DefaultResultIcon = Icons.PredefinedMethod_Closed;
				}
				else
				{
					DisabledOpenIcon = Icons.Method_Disabled;
					DisabledClosedIcon = Icons.Method_Disabled;
					DisabledResultIcon = Icons.Method_Disabled;

					NotConfiguredOpenIcon = Icons.Method_NotConfigured;
					NotConfiguredClosedIcon = Icons.Method_NotConfigured;
					NotConfiguredResultIcon = Icons.Method_NotConfigured;

					DefaultOpenIcon = Icons.Method_Open;
					DefaultClosedIcon = Icons.Method_Closed;
					DefaultResultIcon = Icons.Method_Closed;
				}

				// The referencing check comes before the configured check, so a non-referencing
				// method shows Disabled even when configured.
				if (!Model.IntegrationMethodInfo.IsReferencing)
				{
					this.OpenImageIndex = (int)DisabledOpenIcon;
					this.ClosedImageIndex = (int)DisabledClosedIcon;
					this.ResultImageIndex = (int)DisabledResultIcon;
				}
				else
				{
					if (!Model.IntegrationMethodInfo.IsConfigured)
					{
						this.OpenImageIndex = (int)NotConfiguredOpenIcon;
						this.ClosedImageIndex = (int)NotConfiguredClosedIcon;
						this.ResultImageIndex = (int)NotConfiguredResultIcon;
					}
					else
					{
						this.OpenImageIndex = (int)DefaultOpenIcon;
						this.ClosedImageIndex = (int)DefaultClosedIcon;
						this.ResultImageIndex = (int)DefaultResultIcon;
					}
				}
			}
			else
			{
				// With no method info, the node falls back to journal icons and leaves the index
				// choice to the base class.
				DisabledOpenIcon = Icons.Journal_Disabled;
				DisabledClosedIcon = Icons.Journal_Disabled;
				DisabledResultIcon = Icons.Journal_Disabled;

				NotConfiguredOpenIcon = Icons.Journal_NotConfigured;
				NotConfiguredClosedIcon = Icons.Journal_NotConfigured;
				NotConfiguredResultIcon = Icons.Journal_NotConfigured;

				DefaultOpenIcon = Icons.Journal_Open;
				DefaultClosedIcon = Icons.Journal_Closed;
				DefaultResultIcon = Icons.Journal_Closed;

				base.SetIcons();
			}
		}

		/// <summary>
		/// Steps run in a fixed order, and each early return stops the delete before any prompt:
		/// server reachable, journal still exists, delete rights granted, then user confirmation.
		/// </summary>
		public override void OnDelete()
		{
			if (!this.Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}

			if (Exists() == false)
				return;

			if (!Model.CanDelete(false))
			{
				this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
										   Resource_GrantedRights_Insufficient_Caption.GetString(),
										   MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			// Predefined methods are removed through DeletePredefinedMethodInfo; other methods are
			// removed only when the collaboration service is available, through
			// DeleteEntityJournalInfo.
			if (Model.IntegrationMethodInfo.IsPredefined)
			{
			DialogResult result =
				 snapin.ShowMessageBox(
					 Resource_PredefinedMethod_Delete_Question.GetString(this.Model.IntegrationMethodInfo.DisplayName),
					 Resource_PredefinedMethod_Delete_Caption.GetString(),
					 MessageBoxButtons.YesNo,
					 MessageBoxIcons.Warning);
				if (result.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					Model.DeletePredefinedMethodInfo();
					this.DeleteItem();
					RefreshParent();
				}
			}
			else if (Model.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
			{
				DialogResult result = snapin.ShowMessageBox(Resource_JournalNode_Delete_Question.GetString(this.Model.JournalInfo.DisplayName),
					Resource_JournalNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning);
				if (result.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					Model.DeleteEntityJournalInfo();
					this.DeleteItem();
					RefreshParent();
				}
			}

			// Reached after both branches, whatever the user answered in the dialog.
			base.OnDelete();

			// predefined methods must stay after delete
			if (!Model.IntegrationMethodInfo.IsPredefined)
			{
				ParentSelect();
			}
		}

		public void Refresh()
		{
			this.SetIcons();
		}


		/// <summary>
		/// Refreshes and then expands the parent so the removed item disappears from its list.
		/// Failures, including a null ParentNode, are logged and not rethrown, so the delete still
		/// completes.
		/// </summary>
		private void RefreshParent()
		{
			BaseNode parentNode = this.ParentNode;
			try
			{
				parentNode.OnRefresh();
                parentNode.OnExpand();
            }
			catch (System.Exception exc)
			{
				this.Snapin.LogManager.Append(exc, "Error refreshing parent node");
			}
		}

		/// <summary>
		/// Moves selection to the parent after a non-predefined method is removed; errors are only
		/// logged.
		/// </summary>
		private void ParentSelect()
		{
			BaseNode parentNode = this.ParentNode;
			try
			{
				parentNode.Select();
			}
			catch (System.Exception exc)
			{
				this.Snapin.LogManager.Append(exc, "Error selecting parent node");
			}
		}

		/// <summary>
		/// Opens the sheet only while the journal still exists; Exists itself handles the missing
		/// case.
		/// </summary>
		public override void OnDblClick()
		{
			if (Exists())
			{
				this.ShowPropertyPages();
				base.OnDblClick();
			}
		}

		/// <summary>
		/// Assigns pageType before the base call reads it. CreateRuntimePropertyPages may later
		/// replace it with an adapter-supplied page type.
		/// </summary>
		public override void ShowPropertyPages()
		{
			if (Model.IntegrationMethodInfo.IsPredefined)
			{
				this.pageType = typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods.ParametersPage);
			}
			else
			{
				this.pageType = typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods.CharacteristicsPage);
			}

			base.ShowPropertyPages();
		}

		/// <summary>
		/// Supplies the text for each result-list column; unknown columns go to the base class.
		/// </summary>
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case ((int)ColumnType.DisplayName):
					return Model.IntegrationMethodInfo.DisplayName;
				case ((int)ColumnType.Type):
					if (Model.IntegrationMethodInfo.IsPredefined)
						return Resource_JournalsNode_PredefinedJournalMethod.GetString();
						// Reached only when the method is not predefined.
						return Resource_JournalsNode_JournalMethod.GetString();
				case ((int)ColumnType.IntegrationElement):
					return this.Model.JournalInfo.DisplayName;
				case ((int)ColumnType.Adapter):
				if (Model.IntegrationMethodInfo.IsPredefined)
					return Model.IntegrationMethodInfo.BaseDocumentName; 
					// Non-predefined methods show an empty Adapter column.
					return "";
				case (int)(ColumnType.Configured):
					// The Configured column reflects the journal's HasConfiguration, not the
					// method's IsConfigured flag that SetIcons uses.
					return LocalisationHelper.ToString(this.Model.JournalInfo.HasConfiguration);
				case ((int)ColumnType.Description):
					return this.Model.IntegrationMethodInfo.Description;
				default:
					return base.GetResultPaneName(column);
			}
		}

        /// <summary>
        /// Two journal nodes depend on each other when they share the same JournalInfo instance,
        /// unless both are predefined. Example: a predefined and a user method on one journal
        /// return true, while two predefined ones fall through to the base check. The parent node
        /// also counts as dependent.
        /// </summary>
        public override bool IsDependent(BaseNode subNode)
        {
			if (subNode != null && this != null && this != subNode)
			{
				EntityJournalNode entityJournalNode = subNode as EntityJournalNode;
				if (entityJournalNode != null)
				{
					if (Model.JournalInfo == entityJournalNode.Model.JournalInfo &&
						(!Model.IntegrationMethodInfo.IsPredefined || !entityJournalNode.Model.IntegrationMethodInfo.IsPredefined))
						return true;
				}
				else if (this.ParentNode == subNode)
				{
					return true;
				}
			}

			return base.IsDependent(subNode);
        }

		private void propertiesMenu_Handler(object item, BaseNode node)
		{
			if (Exists())
				this.ShowPropertyPages();
		}

		/// <summary>
		/// Checks that the journal's Name is still in the entity's journal collection. If it is
		/// not, this shows a message, logs a warning, and refreshes and selects the parent before
		/// returning false; callers then abort.
		/// </summary>
		private bool Exists()
		{
			string name = Model.JournalInfo.Name;
			if (Model.EntityModel.EntityJournalsModel.EntityJournalInfos[name] == null)
			{
				snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(),
									  Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.Warning, Resource_GeneralNodeExistsException.GetString() + " :" + name);

				if (this.ParentNode != null)
				{
					this.ParentNode.OnRefresh();
					this.ParentNode.Select();
				}
				return false;
			}
			return true;
		}
		#region IHelpNode Members
		/// <summary>
		/// Help link specific to this node's property pages; it is copied onto the sheet in
		/// CreateRuntimePropertyPages.
		/// </summary>
		string LANSANIA.MMC.SnapIn.Configuration.Misc.IHelpNode.HelpLink
		{
			get
			{
				return Resource_HelpFile_EntityJournalNode_PropertyPage.GetString();
			}
		}
		#endregion

		#region IDefaultPage Members

		/// <summary>
		/// The page image follows the same predefined-versus-user split as the icons.
		/// </summary>
		Image LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage.PageImage
		{
			get
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					return Resource_Image_PredefinedMethod_Medium.GetImage();
				}
					return Resource_Image_Method_Medium.GetImage();
			}
		}

		string LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage.Name
		{
			get
			{
				return Model.IntegrationMethodInfo.Name;
			}
			set
			{
				Model.IntegrationMethodInfo.Name = value;
			}
		}

		string LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage.DisplayName
		{
			get
			{
				return Model.IntegrationMethodInfo.DisplayName;
			}
			set
			{
				Model.IntegrationMethodInfo.DisplayName = value;
			}
		}

		/// <summary>
		/// The internal name is fixed on the General page; only the display name of predefined
		/// methods can be edited.
		/// </summary>
		bool LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage.NameUpdateable
		{
			get
			{
				return false;
			}
		}

		bool LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage.DisplayNameUpdateable
		{
			get
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					return true;
				}

				return false;
			}
		}
		#endregion

		#region IAdapterPage Members

		/// <summary>
		/// The adapter name is the entity's assembly name, not the journal component's assembly.
		/// </summary>
		string LANSANIA.MMC.SnapIn.Configuration.Misc.IAdapterPage.AdapterName
		{
			get
			{
				return Model.EntityModel.EntityInfo.AssemblyName;
			}
		}
		string LANSANIA.MMC.SnapIn.Configuration.Misc.IAdapterPage.Version
		{
			get
			{
				string version;
				try
				{
					int indexEqu;
					int indexCom;
					string vers;
					string assemblyname = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					indexEqu = assemblyname.IndexOf("=");
					indexCom = assemblyname.IndexOf(",", indexEqu);
					vers = assemblyname.Substring(indexEqu + 1, indexCom - indexEqu - 1);
					return vers;
				}
				catch (Exception)
				{
					version = Resource_Unknown.GetString();
				}

				return version;
			}
		}

		/// <summary>
		/// Relative path built from the assembly's folder name; a null anywhere in the proxy chain
		/// yields the unknown text.
		/// </summary>
		string LANSANIA.MMC.SnapIn.Configuration.Misc.IAdapterPage.Location
		{
			get
			{
				string location;
				try
				{
					location = "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch (Exception)
				{
					location = Resource_Unknown.GetString();
				}

				return location;
			}
		}

		/// <summary>
		/// DateTime.MinValue is treated as "no date" and shown as empty; any other value is
		/// converted with CommonHelpers.ToLocalTime before formatting.
		/// </summary>
		string LANSANIA.MMC.SnapIn.Configuration.Misc.IAdapterPage.Date
		{
			get
			{
				string date;
				try
				{

					if (GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue)
						date = CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString();
					else
						date = "";
				}
				catch (Exception)
				{
					date = Resource_Unknown.GetString();
				}

				return date;
			}
		}

		#endregion

		#region IDetailPropertyPage Members

		string LANSANIA.MMC.SnapIn.Configuration.Misc.IDetailPropertyPage.Description
		{
			get
			{
				return Model.IntegrationMethodInfo.Description;
			}
			set
			{
				Model.IntegrationMethodInfo.Description = value;
			}
		}

		/// <summary>
		/// The detail dates are stored values converted for display through
		/// CommonHelpers.ToLocalTime.
		/// </summary>
		DateTime LANSANIA.MMC.SnapIn.Configuration.Misc.IDetailPropertyPage.DateCreated
		{
			get
			{
				return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateCreated);
			}
		}

		DateTime LANSANIA.MMC.SnapIn.Configuration.Misc.IDetailPropertyPage.LastUpdated
		{
			get
			{
				return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateModified);
			}
		}

		/// <summary>
		/// Same rule as the General page: only predefined methods allow renaming.
		/// </summary>
		bool LANSANIA.MMC.SnapIn.Configuration.Misc.IDetailPropertyPage.DisplayNameUpdateable
		{
			get
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					return true;
				}

				return false;
			}
		}
		#endregion


		/// <summary>
		/// Opens the sheet only for unconfigured methods; OnRefresh uses this so an unconfigured
		/// method prompts for setup.
		/// </summary>
		public void StartConfiguration()
		{
			if (!Model.IntegrationMethodInfo.IsConfigured)
				ShowPropertyPages();
		}

		/// <summary>
		/// The sheet opens only if the server answers, update rights are granted and the method is
		/// referencing. A non-referencing method returns false without any message.
		/// </summary>
		protected override bool CanOpenPropertyPage()
		{
			if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return false;
			}

			if (!Model.CanUpdate(false))
			{
				this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
					Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK);

				return false;
			}

			return Model.IntegrationMethodInfo.IsReferencing;
		}

		/// <summary>
		/// Builds the sheet in a fixed order: General, two kind-specific pages, adapter pages for
		/// non-predefined methods, and Details last. The settings entries are how the pages reach
		/// the model; the model is stored under both "Model" and "EntityJournalModel".
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			this.propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			this.propertySheet.HelpLink = ((IHelpNode)this).HelpLink;
			this.propertySheet.Settings.Add("IntegrationMethodInfos", Model.JournalInfo.IntegrationMethodInfos);
			this.propertySheet.Settings.Add("IntegrationMethodInfo", Model.IntegrationMethodInfo);
			this.propertySheet.Settings.Add("Model", this.Model);
			this.propertySheet.Settings.Add("EntityJournalModel", this.Model);
			this.propertySheet.Settings.Add("NodeType", AdapterExtensionType.EntityJournalNode);
			this.propertySheet.Settings.Add("CollaborationService", Model.EntityModel.CollaborationModel.CollaborationService);

			this.AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(),
				typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common.DefaultPage));

			if (!Model.IntegrationMethodInfo.IsPredefined)
			{
				this.AddPropertyPage(Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(),
					typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos.IntegrationMethodInfosPage));

				this.AddPropertyPage(Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),
					typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods.CharacteristicsPage));
			}
			else
			{
				this.AddPropertyPage(Resource_PropertyPage_PredefinedMethods_PropertiesPage_Caption.GetString(),
					typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods.ParametersPage));

				this.AddPropertyPage(Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),
					typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods.CharacteristicsPage));
			}

			// run adapter property pages
			if (!Model.IntegrationMethodInfo.IsPredefined)
			{
				PropertyPage[] configurationPropertyPages;
				Type pageType;
				bool runAdapterPropertyPages;

				try
				{
                    // A context that is not a ContextBase makes the cast null, and the resulting
                    // exception is logged by the generic catch, so the sheet opens without adapter
                    // pages.
                    ContextBase context = Model.JournalInfo.Context as ContextBase;
                    ComponentBase component = context.Component;

					Model.CreateRuntimePropertyPagesHelper(ref this.propertySheet, component, context.IsConfigured, context.DisplayName,
						out configurationPropertyPages, out runAdapterPropertyPages, out pageType);

					// The adapter may choose the start page and enable Apply; this only happens
					// when it both requests its pages and gives a page type.
					if (runAdapterPropertyPages && pageType != null)
					{
						this.pageType = pageType;
						activateApply = runAdapterPropertyPages;
					}

					foreach (PropertyPage page in configurationPropertyPages)
						this.AddPropertyPage(page);
				}
				catch (System.Net.Sockets.SocketException)
				{
					string message = Resource_LostServerException_Text.GetString();
					// When the server check succeeds despite the socket error, the message asking
					// to close the console is shown instead.
					if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
					{
						message = Resource_LostServerExceptionCloseMMC_Text.GetString();
					}

					snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
						MessageBoxButtons.OK, MessageBoxIcons.Warning);
				}
				catch (Exception excep)
				{
					this.Snapin.LogManager.Append(excep, "Error on loading property pages from journal");
				}
			}

			this.AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(),
				typeof(LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage));
		}      

		/// <summary>
		/// Only predefined methods are saved on Apply; user methods are written by
		/// UpdateConfiguration when the sheet is canceled or closed.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			try
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					Model.UpdatePredefinedIntegrationMethodInfo();
				}
			}
			catch (Models.Exceptions.ConnectionException)
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
									  MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (SynchronizationConflictException)
			{
				// The sheet is closed before the conflict message so the user cannot keep editing
				// stale data.
				this.propertySheet.Close();
				snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
									  MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				// A naming conflict becomes a PropertySheetException and skips the display-name
				// and icon refresh below; the connection and sync cases still reach it.
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}

			this.displayName = Model.IntegrationMethodInfo.DisplayName;
			this.SetIcons();
			this.Refresh();
		}

		/// <summary>
		/// For non-predefined methods, the configuration is also written on cancel. A
		/// PropertySheetException from that save still runs the base cancel and refreshes the item
		/// before it is rethrown.
		/// </summary>
		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				if (!Model.IntegrationMethodInfo.IsPredefined)
				{
					UpdateConfiguration();
				}

				base.OnPropertyPageCanceled(sender, e);
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
									  MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (PropertySheetException eptpse)
			{
				base.OnPropertyPageCanceled(sender, e);
				this.RefreshItem();
				throw eptpse;
			}
		}

		/// <summary>
		/// Writes the configuration of non-predefined methods and then refreshes the item. A
		/// PropertySheetException still runs the base close handler before it is rethrown.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				if (!Model.IntegrationMethodInfo.IsPredefined)
				{
					UpdateConfiguration();
				}

				base.OnPropertyPageClosed(sender, e);
				this.RefreshItem();
			}
			catch (ConnectionException)
			{
				string message = Resource_LostServerException_Text.GetString();
				if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (PropertySheetException eptpse)
			{
				base.OnPropertyPageClosed(sender, e);
				throw eptpse;
			}
		}

		/// <summary>
		/// The adapter helper returns the new configuration text. Null means nothing to save, so
		/// the method returns without contacting the server or refreshing the icons.
		/// </summary>
		private void UpdateConfiguration()
		{

			string config = this.Model.OnPropertyPageAppliedHelper();
			if (config != null)
			{
				Model.JournalInfo.Configuration = config;
			}
			else
			{
				return;
			}

			try
			{
				// Naming and license conflicts become PropertySheetException, which the cancel and
				// close handlers catch and rethrow. A sync conflict closes the sheet and the
				// method then carries on to refresh.
				Model.UpdateEntityJournalInfo();
			}
			catch (SynchronizationConflictException)
			{
				this.propertySheet.Close();
				snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
									  MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			catch (LicenseException eptl)
			{
				throw new PropertySheetException(eptl.Message);
			}

			this.displayName = Model.IntegrationMethodInfo.DisplayName;
			this.SetIcons();
			this.Refresh();
		}

		/// <summary>
		/// Does nothing while the snap-in's CheckOpenForms check fails for this node. An
		/// unconfigured method opens its sheet instead of refreshing.
		/// </summary>
		public override void OnRefresh()
		{
			if (!snapin.CheckOpenForms(this))
			{
				return;
			}

			if (Model.IntegrationMethodInfo.IsConfigured)
			{
				base.OnRefresh();
			}
			else
			{
				this.StartConfiguration();
			}
		}

		#region Helpers
		/// <summary>
		/// Runs the base handling first, then records the error in the collaboration model's event
		/// log.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException(sender, t);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		/// <summary>
		/// Same pattern for errors raised by page actions; the message and exception come from the
		/// event arguments.
		/// </summary>
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised(sender, e);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}
		#endregion
	}
}
