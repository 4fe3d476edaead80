/*
 * Represents one query integration method of an entity as a tree node in the console. It wraps an
 * EntityQueryModel and turns that model's state into icons, result-pane columns, a property sheet
 * and the delete, rename and properties actions. Most user actions pass through the same checks
 * first: server reachable, the query still present in the entity's QueryInfos, and rights granted.
 * Only then do they change the model and refresh this node or its parent. Predefined methods save
 * from the Apply handler. Other methods save the adapter's configuration through
 * UpdateConfiguration when the sheet is cancelled or closed. Adapter details come from an assembly
 * component proxy that is looked up once and then cached.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	using System;
	using LANSANIA.MMC.Library;
	using LANSANIA.MMC.Library.Forms;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
	using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application;
	using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
	using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos;
	using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods;
	using LANSANIA.MMC.SnapIn.Configuration.Resources;
	using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
	using LANSANIA.Server.Definition.Models.Contexts;
	using System.Net.Sockets;
	using LANSANIA.Diagnostics.Logging;
	using System.Threading;
	using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;

	using DialogResult =
		System.Windows.Forms.DialogResult;

	/// <summary>
	/// Description of EntityQueryNode.
	/// </summary>
	public class EntityQueryNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
	{
		/// <summary>
		/// Context-menu entry created in Initialize; its handler opens the property sheet only
		/// after Exists confirms the query is still on the server.
		/// </summary>
		private MenuItem propertiesMenu;
		/// <summary>
		/// Cached result of GetAssemblyComponentProxy, read by the Version, Location and Date
		/// getters; nothing shown here clears it.
		/// </summary>
		private AssemblyComponentProxy assemblyComponentProxy;
		/// <summary>
		/// Set to "Queries" in Initialize and passed to the import/export helper as the component
		/// type.
		/// </summary>
		private string componentTypeName;

		/// <summary>
		/// Initialize reads Model, so it relies on the base constructor having received
		/// entityQueryModel; the runtime-pages flag is set before Initialize runs.
		/// </summary>
		public EntityQueryNode(SnapinBase snapin, EntityQueryModel entityQueryModel) : base(snapin, entityQueryModel)
		{
			supportRunTimePropertyPages = true;
			Initialize();
		}

		#region BaseNode Members

		public override void Initialize()
		{
			// sets default display name
			displayName = Model.IntegrationMethodInfo.DisplayName;
			// Fixed component type handed to ImportExportNodeHelper together with this node, the
			// model and the snap-in.
			componentTypeName = "Queries";

			new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);
			
			// InitializeIcons sets the Queries icons, but Refresh then calls SetIcons, which
			// overwrites all nine icon fields with the predefined or plain method set.
			InitializeIcons();
			Refresh();

			// Must follow the displayName assignment, because the caption is formatted from it.
			PropertySheetCaption = Resource_EntityQueryNode_PropertySheet_Caption.GetString(displayName);
			
			// add menu items
			propertiesMenu = new MenuItem(Resource_Properties.GetString(),
				Resource_Properties_Hint.GetString());
			propertiesMenu.Handler += new MenuCommandHandler(propertiesMenu_Handler);
			AddTopMenuItem(propertiesMenu);

			// Bitwise OR adds Rename to the verbs the base already enabled instead of replacing
			// them.
			MMC_Verbs |= (uint)MMC_Verb.Rename;

			helpFile = Resource_HelpFile_QueriesNode.GetString();
		}

		/// <summary>
		/// Get assembly component proxy
		/// </summary>
		private AssemblyComponentProxy GetAssemblyComponentProxy()
		{
			// Looked up on first use only; if the helper returns null, the lookup is simply
			// repeated on the next call.
			if (assemblyComponentProxy == null)
			{
				assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(
					Model.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), 
					LANSANIA.Server.Definition.Services.AssemblyType.QueryAdapter,
					Model.QueryInfo);
			}
			return assemblyComponentProxy;
		}

		/// <summary>
		/// Model
		/// </summary>
		public EntityQueryModel Model
		{
			get
			{
				// The as-cast yields null when the base model is not an EntityQueryModel, so every
				// Model.x access would then throw.
				return base.Model as EntityQueryModel;
			}
			set
			{
				base.Model = value;
			}
		}

		/// <summary>
		/// Initialize default icons
		/// </summary>
		private void InitializeIcons()
		{
			// These Queries icons are provisional; SetIcons replaces them when Initialize calls
			// Refresh.
			DisabledOpenIcon = Icons.Queries_Disabled;
			DisabledClosedIcon = Icons.Queries_Disabled;
			DisabledResultIcon = Icons.Queries_Disabled;

			NotConfiguredOpenIcon = Icons.Queries_NotConfigured;
			NotConfiguredClosedIcon = Icons.Queries_NotConfigured;
			NotConfiguredResultIcon = Icons.Queries_NotConfigured;

			DefaultOpenIcon = Icons.Queries_Open;
			DefaultClosedIcon = Icons.Queries_Closed;
			DefaultResultIcon = Icons.Queries_Closed;
		}

		/// <summary>
		/// Two steps: first pick the icon family by IsPredefined, then pick the state by
		/// precedence. Not referencing wins over everything, then not configured, then default.
		/// Example: a predefined method that is referencing and configured gets
		/// PredefinedMethod_Open and PredefinedMethod_Closed. A non-referencing one gets
		/// Method_Disabled even when it is configured.
		/// </summary>
		protected override void SetIcons()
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

			// Early returns enforce the precedence, so a disabled method never shows the
			// not-configured icon.
			if (!Model.IntegrationMethodInfo.IsReferencing)
			{
				OpenImageIndex = (int)DisabledOpenIcon;
				ClosedImageIndex = (int)DisabledClosedIcon;
				ResultImageIndex = (int)DisabledResultIcon;
				return;
			}

			if (!Model.IntegrationMethodInfo.IsConfigured)
			{
				OpenImageIndex = (int)NotConfiguredOpenIcon;
				ClosedImageIndex = (int)NotConfiguredClosedIcon;
				ResultImageIndex = (int)NotConfiguredResultIcon;
				return;
			}

			OpenImageIndex = (int)DefaultOpenIcon;
			ClosedImageIndex = (int)DefaultClosedIcon;
			ResultImageIndex = (int)DefaultResultIcon;
		}

		/// <summary>
		/// Columns 0 to 5 are handled here; any other index goes to the base. Column 3 is blank for
		/// non-predefined methods, for example, because only predefined ones have a base document
		/// name.
		/// </summary>
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case 0: return Model.IntegrationMethodInfo.DisplayName;
				case 1: 
					if (Model.IntegrationMethodInfo.IsPredefined)
					{
						return Resource_QueriesNode_PredefinedQueryMethod.GetString();
					}
					return Resource_QueriesNode_QueryMethod.GetString();
				case 2: return Model.QueryInfo.DisplayName;
				case 3: 
					if (Model.IntegrationMethodInfo.IsPredefined)
					{
						return Model.IntegrationMethodInfo.BaseDocumentName;
					}
					return string.Empty;
				// Shows whether the query carries configuration, as a localised yes/no text.
				case 4: return LocalisationHelper.ToString(Model.QueryInfo.HasConfiguration);
				case 5: return Model.IntegrationMethodInfo.Description;
				default: return base.GetResultPaneName(column);
			}
		}

		/// <summary>
		/// Two query nodes are dependent when their QueryInfo compares equal with == and at least
		/// one of them is not predefined, so two predefined methods on the same query stay
		/// independent. The parent node also counts as dependent. Anything else falls through to
		/// the base rule.
		/// </summary>
		public override bool IsDependent(BaseNode subNode)
		{
			if (subNode != null && this != null && this != subNode)
			{
				// check if nodes are EntityQueryNodes
				EntityQueryNode eqn = subNode as EntityQueryNode;
				if (eqn != null)
				{
					if (Model.QueryInfo == eqn.Model.QueryInfo && 
						(!Model.IntegrationMethodInfo.IsPredefined || !eqn.Model.IntegrationMethodInfo.IsPredefined))
						return true;
				}
				// check if entityNode is parent
				else if (ParentNode == subNode)
				{
					return true;
				}
			}
			return base.IsDependent(subNode);
		}

		/// <summary>
		/// Checks run in order (server reachable, query still present, delete right) and each
		/// failure shows a message and returns. Predefined methods delete only their method info;
		/// other queries are deleted only when a collaboration service is present. After either
		/// confirmation, the item is removed and the parent refreshed.
		/// </summary>
		public override void OnDelete()
		{
			// first check connection
			if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}

			// Exists shows its own message and refreshes the parent, so nothing more is needed
			// here.
			if (!Exists()) 
				return;

			// check if delete is granted
			if (!Model.CanDelete(false))
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
					Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			if (Model.IntegrationMethodInfo.IsPredefined)
			{
				DialogResult dr = snapin.ShowMessageBox(
					Resource_PredefinedMethod_Delete_Question.GetString(Model.IntegrationMethodInfo.DisplayName),
					Resource_PredefinedMethod_Delete_Caption.GetString(),
					MessageBoxButtons.YesNo, MessageBoxIcons.Warning);
				if (dr.Equals(DialogResult.Yes))
				{
					Model.DeletePredefinedMethodInfo();
					// Search for item in tree and delete it from
					this.DeleteItem();

					// refresh parent
					RefreshParent();
				}
			}
			else if (Model.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
			{
				DialogResult dr = snapin.ShowMessageBox(
					Resource_QueryNode_Delete_Question.
					GetString(Model.QueryInfo.DisplayName),
					Resource_QueryNode_Delete_Caption.GetString(),
					MessageBoxButtons.YesNo, MessageBoxIcons.Warning);

				if (dr.Equals(DialogResult.Yes))
				{
					// Delete query node
					Model.DeleteEntityQueryInfo();

					// Search for item in tree and delete it from
					this.DeleteItem();

					// refresh parent
					RefreshParent();
				}
			}

			// Runs after both branches, whatever the user answered in the Yes/No dialog.
			base.OnDelete();

			// Only non-predefined deletions move the selection to the parent node.
			if (!Model.IntegrationMethodInfo.IsPredefined)
			{
				// Select Parent if exists
				ParentSelect();
			}
		}

		public void Refresh()
		{
			SetIcons();
		}
	
		/// <summary>
		/// Refreshes, then re-expands the parent so its child list is rebuilt. Any failure,
		/// including a missing parent, is logged rather than thrown, so the calling action still
		/// completes.
		/// </summary>
		private void RefreshParent()
		{
			BaseNode parentNode = ParentNode;
			try
			{
				parentNode.OnRefresh();
				parentNode.OnExpand();
			}
			catch (Exception ex)
			{
				Snapin.LogManager.Append(ex, "Error refreshing parent node");
			}
		}

		private void ParentSelect()
		{
			BaseNode parentNode = ParentNode;
			try
			{
				parentNode.Select();
			}
			catch (Exception ex)
			{
				Snapin.LogManager.Append(ex, "Error selecting parent node");
			}
		}

		/// <summary>
		/// Same guard as the Properties menu: a query removed on the server shows a message instead
		/// of a sheet.
		/// </summary>
		public override void OnDblClick()
		{
			if (!Exists()) 
				return;

			ShowPropertyPages();
			base.OnDblClick();
		}

		/// <summary>
		/// pageType names the page shown first. ParametersPage is used for predefined methods and
		/// CharacteristicsPage otherwise, matching pages added in CreateRuntimePropertyPages.
		/// </summary>
		public override void ShowPropertyPages()
		{
			if (Model.IntegrationMethodInfo.IsPredefined)
			{
				pageType = typeof(ParametersPage);
			}
			else
			{
				pageType = typeof(CharacteristicsPage);
			}

			base.ShowPropertyPages();
		}

		#endregion

		#region IHelpNode Members

		string IHelpNode.HelpLink
		{
			get 
			{
				return Resource_HelpFile_EntityQueryNode_PropertyPage.GetString();
			}
		}

		#endregion

		#region IDefaultPage Members

		System.Drawing.Image IDefaultPage.PageImage
		{ 
			get
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					return Resource_Image_PredefinedMethod_Medium.GetImage();
				}
				else
				{
					return Resource_Image_Method_Medium.GetImage();
				}
			}
		}
		
		string IDefaultPage.Name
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

		string IDefaultPage.DisplayName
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
		/// Only predefined methods let the General page edit the display name.
		/// </summary>
		bool IDefaultPage.DisplayNameUpdateable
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

		/// <summary>
		/// The internal name is never editable from the General page.
		/// </summary>
		bool IDefaultPage.NameUpdateable
		{
			get {return false;}
		}
		#endregion

		#region IAdapterPage Members

		string IAdapterPage.AdapterName
		{
			get 
			{
				return Model.EntityModel.EntityInfo.AssemblyName;
			}
		}

		string IAdapterPage.Version
		{
			get 
			{
				try
				{
					// extract classname
					// assemblyQualifiedName example:
					// LANSANIA.Adapter.Sample.Query.NoCharacteristic.StandardQuery, LANSANIA.Adapter.Sample.Implementation, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null

					string assemblyQualifiedName = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					int i1, i2;
					string version;

					i1 = assemblyQualifiedName.IndexOf("=");
					i2 = assemblyQualifiedName.IndexOf(",", i1);
					version = assemblyQualifiedName.Substring(i1 + 1, i2 - i1 - 1);
					
					return version;
				}
				catch (Exception)
				{
					return Resource_Unknown.GetString();
				}
			}
		}

		/// <summary>
		/// Shown as a path relative to the adapter root, such as "./FolderName". A failed proxy
		/// lookup or a null part of the chain yields Unknown.
		/// </summary>
		string IAdapterPage.Location
		{
			get 
			{
				try
				{
					return "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch (Exception)
				{
					return Resource_Unknown.GetString();
				}
			}
		}

		/// <summary>
		/// DateTime.MinValue means no date was recorded and gives an empty string. Other dates are
		/// converted to local time and formatted with the current culture.
		/// </summary>
		string IAdapterPage.Date
		{
			get 
			{
				try
				{
					if (GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue)
					{
						return 
							CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString();
					}
					return "";
				}
				catch (Exception)
				{
					return Resource_Unknown.GetString();
				}
			}
		}

		#endregion

		#region IDetailPropertyPage Member

		string IDetailPropertyPage.Description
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
		/// Stored dates are converted to local time before display, as in LastUpdated.
		/// </summary>
		DateTime IDetailPropertyPage.DateCreated
		{
			get 
			{
				return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateCreated);
			}
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get 
			{
				return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateModified);
			}
		}
			
		bool IDetailPropertyPage.DisplayNameUpdateable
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
		/// Opens the sheet only for unconfigured methods; configured ones are left as they are.
		/// </summary>
		public void StartConfiguration()
		{
			if (!Model.IntegrationMethodInfo.IsConfigured)
			{
				ShowPropertyPages();
			}
		}

		/// <summary>
		/// The server check comes before the rights check, so a lost connection is reported instead
		/// of a misleading rights message. Once both pass, only referencing methods may open a
		/// sheet.
		/// </summary>
		protected override bool CanOpenPropertyPage()
		{
			// check if connection is there
			if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer()) 
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return false;
			}

			// check if update is granted
			if (!Model.CanUpdate(false))
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
					Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK);
				return false;
			}
			return Model.IntegrationMethodInfo.IsReferencing;
		}

		/// <summary>
		/// Page order is General, then IntegrationMethod and Characteristics (or Parameters and
		/// Characteristics for predefined), then any adapter pages, and Details last. The settings
		/// give those pages their data; the model is stored under both "Model" and
		/// "EntityQueryModel".
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			// get help
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			// add data for new property pages
			propertySheet.Settings.Add("IntegrationMethodInfos", Model.QueryInfo.IntegrationMethodInfos);
			propertySheet.Settings.Add("IntegrationMethodInfo", Model.IntegrationMethodInfo);
			propertySheet.Settings.Add("Model", Model);
			propertySheet.Settings.Add("EntityQueryModel", Model);
			propertySheet.Settings.Add("NodeType", AdapterExtensionType.EntityQueryNode);
			propertySheet.Settings.Add("CollaborationService", Model.EntityModel.CollaborationModel.CollaborationService);

			// add ais defined property pages
			AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(),
				typeof(DefaultPage));

			if (!Model.IntegrationMethodInfo.IsPredefined)
			{
				AddPropertyPage(Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(),
					typeof(IntegrationMethodInfosPage));

				AddPropertyPage(Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),
					typeof(CharacteristicsPage));
			}
			// create configuration page for predefined methods ...
			else
			{
				AddPropertyPage(Resource_PropertyPage_PredefinedMethods_PropertiesPage_Caption.GetString(),
					typeof(ParametersPage));

				AddPropertyPage(Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),
					typeof(CharacteristicsPage));
			}

			// create adapter defined property pages
			if (Model.IntegrationMethodInfo.IsPredefined == false)
			{
				LANSANIA.Adapter.Integration.UI.PropertyPage[] propertyPages;
				Type customDefaultPage;
				bool inProcessUiLoaded;

				try
				{
					// If the context is not a ContextBase, the resulting exception is logged by
					// the general catch; the adapter pages are left out, but Details is still
					// added.
					ContextBase context = Model.QueryInfo.Context as ContextBase;
					LANSANIA.Adapter.Integration.Runtime.ComponentBase componentBase = 
						context.Component;
					Model.CreateRuntimePropertyPagesHelper(ref propertySheet, 
						componentBase,
						context.IsConfigured,
						context.DisplayName, 
						out propertyPages,
						out inProcessUiLoaded,
						out customDefaultPage);
	
					// An adapter's own default page replaces pageType only when its in-process UI
					// loaded; Apply is then activated as well.
					if (inProcessUiLoaded && customDefaultPage != null)
					{
						pageType = customDefaultPage;
						activateApply = inProcessUiLoaded;
					}

					foreach (LANSANIA.Adapter.Integration.UI.PropertyPage page in propertyPages)
					{
						AddPropertyPage(page);
					}
				}
				catch (SocketException)
				{
					// lost server connection while retrieving query data
					string displayMessage = Resource_LostServerException_Text.GetString();
					// If the server answers again after the socket failure, the user is told to
					// close the console rather than that the connection is lost.
					if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer()) 
					{
						displayMessage = Resource_LostServerExceptionCloseMMC_Text.GetString();
					}
					snapin.ShowMessageBox(displayMessage,
						Resource_LostServerException_Caption.GetString(),
						MessageBoxButtons.OK, MessageBoxIcons.Warning);
				}
                catch (Exception ex)
				{
					Snapin.LogManager.Append(ex, "Error on loading property pages from query");
				}
			}

			// add ais defined details page
			AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(),
				typeof(DetailPage));
		}

		/// <summary>
		/// Only predefined methods are saved here; other methods save through UpdateConfiguration
		/// on cancel or close. A connection or sync failure shows a message and still refreshes the
		/// name. A naming conflict is rethrown as PropertySheetException, which skips that refresh.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, System.EventArgs e)
		{
			try
			{
				if (Model.IntegrationMethodInfo.IsPredefined)
				{
					Model.UpdatePredefinedIntegrationMethodInfo();
				}
			}
			catch (ConnectionException)
			{
				snapin.ShowMessageBox(
					Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (SynchronizationConflictException)
			{
				propertySheet.Close();
				snapin.ShowMessageBox(
					Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			displayName = Model.IntegrationMethodInfo.DisplayName;
			Refresh();
		}

		/// <summary>
		/// Non-predefined methods still save the adapter configuration on cancel. A connection
		/// failure shows a message and returns without calling the base. A PropertySheetException
		/// first lets the base finish and the item redraw, then goes back to the sheet.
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
				string displayMessage = Resource_LostServerException_Text.GetString();
				if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer()) 
				{
					displayMessage = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(displayMessage,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}
			catch (PropertySheetException pse)
			{
				base.OnPropertyPageCanceled(sender, e);
				this.RefreshItem();
				throw pse;
			}
		}

		/// <summary>
		/// Same save path as cancel. On success the parent is also refreshed, so the list shows the
		/// new state.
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
				RefreshParent();
			}
			catch (ConnectionException)
			{
				string displayMessage = Resource_LostServerException_Text.GetString();
				if (Model.EntityModel.CollaborationModel.ServerModel.CheckServer()) 
				{
					displayMessage = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(displayMessage,
					Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}
			catch (PropertySheetException pse)
			{
				base.OnPropertyPageClosed(sender, e);
				throw pse;
			}
		}

		/// <summary>
		/// A null configuration from the helper means there is nothing to save; the method then
		/// returns without refreshing. After a sync conflict the sheet is closed, but the name and
		/// icons are still refreshed. A naming conflict becomes a PropertySheetException for the
		/// cancel and close handlers to handle.
		/// </summary>
		private void UpdateConfiguration()
		{
			// get configuration
			string configuration = Model.OnPropertyPageAppliedHelper();
			if (configuration == null)
			{
				return;
			}
			Model.QueryInfo.Configuration = configuration;

			try
			{
				// try to update model
				Model.UpdateEntityQueryInfo();
			}
			catch (SynchronizationConflictException)
			{
				propertySheet.Close();
				snapin.ShowMessageBox(
					Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}

			displayName = Model.IntegrationMethodInfo.DisplayName;
			Refresh();
		}


		/// <summary>
		/// Does nothing when CheckOpenForms refuses. An unconfigured method opens its sheet instead
		/// of refreshing, so the user is led straight into configuration.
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
				StartConfiguration();
			}
		}

		private void propertiesMenu_Handler(object item, BaseNode node)
		{
			if (!Exists()) 
				return;

			ShowPropertyPages();
		}

		/// <summary>
		/// Looks the query up by name in the entity's QueryInfos; null means it no longer exists on
		/// the server. The user is told, the event is logged, and the parent is refreshed and
		/// selected so the stale node disappears. Callers stop when this returns false.
		/// </summary>
		private bool Exists()
		{
			string name = Model.QueryInfo.Name;

			// Check if server query model exists
			if (Model.EntityModel.EntityInfo.QueryInfos[name] == null)
			{
				snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.Error, Resource_GeneralNodeExistsException.GetString() + " :"+ name);

				// Refresh parent node 
				if (ParentNode != null)
				{
					ParentNode.OnRefresh();
					ParentNode.Select();
				}

				return false;
			}
			return true;
		}

		/// <summary>
		/// The base handling runs first; the error is then also written to the collaboration event
		/// log.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException (sender, t);
			Model.CollaborationModel.AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		/// <summary>
		/// Called on error.
		/// </summary>
		protected override void OnPropertySheetActionErrorRaised (object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
		{
			// The base handling runs first; the sheet's message and exception are then copied into
			// the collaboration event log.
			base.OnPropertySheetActionErrorRaised (sender, e);
			Model.CollaborationModel.AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error, e.Message, e.Exception);
		}

	}

}
