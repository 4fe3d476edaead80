/*
 * Represents one configured identity in the result list and connects it to the snap-in's menus,
 * verbs, icons and property sheet. Most actions first check the server connection and that the
 * identity still exists in the identities model, then check the model's rights before acting. The
 * property sheet shows a General page, then the runtime pages the model builds from the identity's
 * context, then a Details page. When the sheet is closed or canceled, UpdateConfiguration writes
 * any new configuration back through the model and refreshes this item and the correlations node,
 * which it reaches four levels up the tree.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime;
	using LANSANIA.Adapter.Integration.UI;
	using LANSANIA.MMC.Library;
	using LANSANIA.MMC.Library.Forms;
	using static LANSANIA.MMC.Library.Forms.PropertySheet;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
	using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
	using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
	using LANSANIA.Server.Definition.Models.Contexts;
	using LANSANIA.Server.Definition.Services;
	using System;
	using System.Drawing;
	using System.Net.Sockets;
	using DateFormats = LANSANIA.MMC.SnapIn.Configuration.Resources;
	using Definition = LANSANIA.Server.Definition;
	using Exceptions = LANSANIA.MMC.SnapIn.Configuration.Resources;
	using GuiFactories = LANSANIA.MMC.SnapIn.Configuration.Resources.ResourceFactory;

	public class IdentityNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode {
		public IdentityNode(SnapinBase snapin, IdentityModel identityModel)
			: base(snapin, identityModel) {
			childsInitialized = false;
			supportRunTimePropertyPages = true;
			Initialize();
		}
		/// <summary>
		/// The icon properties are filled in by InitializeIcons before SetIcons is called. The
		/// caption and menu texts use DisplayName, so DisplayName is assigned first.
		/// </summary>
		private void Initialize() {
			DisplayName = Model.IdentityInfo.DisplayName;
			componentTypeName = "Identities";
			ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);
			InitializeIcons();
			SetIcons();
			MMC_Verbs |= 64u;
			MMC_Verbs |= 8u;
			PropertySheetCaption = Exceptions.Resource_IdentityNode_PropertySheet_Caption.GetString(DisplayName);
			propertiesMenu = new MenuItem(Exceptions.Resource_Properties.GetString(), Exceptions.Resource_Properties_Hint.GetString());
			propertiesMenu.Handler += new MenuCommandHandler(propertiesMenu_Handler);
			AddTopMenuItem(propertiesMenu);
			helpFile = Exceptions.Resource_HelpFile_IdentityNode.GetString();
		}
		/// <summary>
		/// Hides the base Model with a typed view. The getter uses "as", so it gives null if the
		/// base model is not an IdentityModel.
		/// </summary>
		public new IdentityModel Model {
			get {
				return base.Model as IdentityModel;
			}
			set {
				base.Model = value;
			}
		}
		private void InitializeIcons() {
			DisabledOpenIcon = Icons.Identity_Disabled;
			DisabledClosedIcon = Icons.Identity_Disabled;
			DisabledResultIcon = Icons.Identity_Disabled;
			NotConfiguredOpenIcon = Icons.Identity_Disabled;
			NotConfiguredClosedIcon = Icons.Identity_Disabled;
			NotConfiguredResultIcon = Icons.Identity_Disabled;
			DefaultOpenIcon = Icons.Identity_Open;
			DefaultClosedIcon = Icons.Identity_Closed;
			DefaultResultIcon = Icons.Identity_Closed;
		}
		/// <summary>
		/// Resolves the proxy lazily and caches it in assemblyComponentProxy. A null result is not
		/// cached, so the lookup runs again on the next call.
		/// </summary>
		private AssemblyComponentProxy GetAssemblyComponentProxy() {
			if (assemblyComponentProxy == null) {
				assemblyComponentProxy = Misc.CommonHelpers.GetAssemblyComponentInfo(
					Model.ApplicationModel.CollaborationModel.GetAssembliesProxy(),
					AssemblyType.Identity,
					Model.IdentityInfo);
			}
			return assemblyComponentProxy;
		}
		#region override BaseResultListNode
		/// <summary>
		/// Columns 0 to 2 are display name, provider and description. Other indexes go to the base
		/// class.
		/// </summary>
		protected override string GetResultPaneName(int column) {
			switch (column) {
				case 0:
					return Model.IdentityInfo.DisplayName;
				case 1:
					return Model.IdentityInfo.IdentityProviderName.ToString();
				case 2:
					return Model.IdentityInfo.Description;
				default:
					return base.GetResultPaneName(column);
			}
		}
		public override void OnDblClick() {
			if (Exists()) {
				ShowPropertyPages();
				base.OnDblClick();
			}
		}
		/// <summary>
		/// The checks run in a fixed order: server reachable, identity still present, delete right
		/// granted. Each failure returns before base.OnDelete. If the collaboration service is null
		/// or the user answers No, nothing is deleted, but base.OnDelete still runs.
		/// </summary>
		public override void OnDelete() {
			if (!Model.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
				Snapin.ShowMessageBox(
					Exceptions.Resource_LostServerException_Text.GetString(),
					Exceptions.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning
				);
				return;
			}
			if (!Exists()) {
				return;
			}
			if (!Model.CanDelete(false)) {
				Snapin.ShowMessageBox(
					Exceptions.Resource_GrantedRights_Insufficient.GetString(),
					Exceptions.Resource_GrantedRights_Insufficient_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Information
				);
				return;
			}
			if (Model.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull()) {
				if (Snapin.ShowMessageBox(
					Exceptions.Resource_IdentityNode_Delete_Query.GetString(Model.IdentityInfo.DisplayName),
					Exceptions.Resource_IdentityNode_Delete_Caption.GetString(),
					MessageBoxButtons.YesNo,
					MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes)) {
					Model.DeleteIdentityInfo();
					// Assumes the node's fourth ancestor is a CollaborationNode. A different tree
					// depth makes the cast or a ParentNode access throw.
					if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null) {
						((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
					}
					DeleteItem();
				}
			}
			base.OnDelete();
		}
		#endregion
		#region IHelpNode implementation
		string IHelpNode.HelpLink {
			get {
				return Exceptions.Resource_HelpFile_IdentityNode_PropertyPage.GetString();
			}
		}
		#endregion
		#region IDefaultPage implementation
		Image IDefaultPage.PageImage {
			get {
				return Exceptions.Resource_Image_Identity_Medium.GetImage();
			}
		}
		string IDefaultPage.Name {
			get {
				return Model.IdentityInfo.Name;
			}
			set {
				Model.IdentityInfo.Name = value;
			}
		}
		string IDefaultPage.DisplayName {
			get {
				return Model.IdentityInfo.DisplayName;
			}
			set {
				Model.IdentityInfo.DisplayName = value;
			}
		}
		bool IDefaultPage.NameUpdateable {
			get {
				return false;
			}
		}
		bool IDefaultPage.DisplayNameUpdateable {
			get {
				return true;
			}
		}
		#endregion
		#region IAdapterPage implementation
		string IAdapterPage.AdapterName {
			get {
				return Model.IdentityInfo.AssemblyName;
			}
		}
		string IAdapterPage.Version {
			get {
				try {
					int fromIndex;
					int toIndex;
					string value;
					string typeInfo = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					fromIndex = typeInfo.IndexOf("=");
					toIndex = typeInfo.IndexOf(",", fromIndex);
					value = typeInfo.Substring(fromIndex + 1, toIndex - fromIndex - 1);
					return value;
				}
				catch (Exception) {
					return Exceptions.Resource_Unknown.GetString();
				}
			}
		}
		/// <summary>
		/// Any null along the proxy, assembly and folder chain ends in the catch and shows the
		/// Unknown text.
		/// </summary>
		string IAdapterPage.Location {
			get {
				try {
					return "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch (Exception) {
					return Exceptions.Resource_Unknown.GetString();
				}
			}
		}
		string IAdapterPage.Date {
			get {
				try {
					// DateTime.MinValue is treated as "no date" and shows an empty string instead
					// of a converted time.
					return GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue ?
						Misc.CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() :
						"";
				}
				catch (Exception) {
					return Exceptions.Resource_Unknown.GetString();
				}
			}
		}
		#endregion
		#region IDetailPropertyPage implementation
		string IDetailPropertyPage.Description {
			get {
				return Model.IdentityInfo.Description;
			}
			set {
				Model.IdentityInfo.Description = value;
			}
		}
		DateTime IDetailPropertyPage.DateCreated {
			get {
				return Misc.CommonHelpers.ToLocalTime(Model.IdentityInfo.DateCreated);
			}
		}
		DateTime IDetailPropertyPage.LastUpdated {
			get {
				return Misc.CommonHelpers.ToLocalTime(Model.IdentityInfo.DateModified);
			}
		}
		bool IDetailPropertyPage.DisplayNameUpdateable {
			get {
				return true;
			}
		}
		#endregion
		#region custom methords
		/// <summary>
		/// Opens the sheet only for an identity that is not configured yet. A configured identity
		/// is left alone.
		/// </summary>
		public void StartConfiguration() {
			if (!Model.IdentityInfo.IsConfigured) {
				ShowPropertyPages();
			}
		}
		/// <summary>
		/// Gates opening the sheet. It returns false with a warning when the server is unreachable,
		/// and false with a rights message when CanUpdate(false) fails.
		/// </summary>
		protected override bool CanOpenPropertyPage() {
			if (!Model.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
				Snapin.ShowMessageBox(
					Exceptions.Resource_LostServerException_Text.GetString(),
					Exceptions.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning
				);
				return false;
			}
			if (Model.CanUpdate(false)) {
				return true;
			}
			Snapin.ShowMessageBox(
				Exceptions.Resource_GrantedRights_Insufficient.GetString(),
				Exceptions.Resource_GrantedRights_Insufficient_Caption.GetString(),
				MessageBoxButtons.OK
			);
			return false;
		}
		/// <summary>
		/// The help file and link are copied from the IHelpNode members before any page is added.
		/// The Details page is added after the try block, so it appears even when the runtime pages
		/// fail to load.
		/// </summary>
		protected override void CreateRuntimePropertyPages() {
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;
			AddPropertyPage(Exceptions.Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));
			try {
				ContextBase context = Model.IdentityInfo.Context as ContextBase;
				ComponentBase component = context.Component;
				PropertyPage[] runTimePropertyPages;
				bool activateApply;
				Type pageType;
				Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, context.IsConfigured, context.DisplayName, out runTimePropertyPages, out activateApply, out pageType);
				// The apply state and page type are stored only when both came back set. Otherwise
				// the earlier values stay.
				if (activateApply && pageType != null) {
					this.pageType = pageType;
					this.activateApply = activateApply;
				}
				foreach (PropertyPage propertyPage in runTimePropertyPages) {
					AddPropertyPage(propertyPage);
				}
			}
			catch (SocketException) {
				String message = Exceptions.Resource_LostServerException_Text.GetString();
				// If the server answers again after the socket failure, the message that asks to
				// close MMC is shown instead of the plain lost-server text.
				if (Model.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
					message = Exceptions.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				Snapin.ShowMessageBox(
					message,
					Exceptions.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning
				);
			}
			catch (Exception connectionException) {
				Snapin.LogManager.Append(connectionException, "Error on loading property pages from report");
			}
			AddPropertyPage(Exceptions.Resource_PropertyPage_Details_Caption.GetString(), typeof(PropertyPages.Application.DetailPage));
		}
		public override void OnPropertyPageApplied(object sender, EventArgs e) {
			base.OnPropertyPageApplied(sender, e);
		}
		/// <summary>
		/// On a connection failure the base handler is not called, and only a message is shown. On
		/// a PropertySheetException the base handler runs and the item is refreshed before the
		/// exception is rethrown to the sheet.
		/// </summary>
		public override void OnPropertyPageCanceled(object sender, EventArgs e) {
			try {
				UpdateConfiguration();
				base.OnPropertyPageCanceled(sender, e);
			}
			catch (ConnectionException) {
				String message = Exceptions.Resource_LostServerException_Text.GetString();
				if (Model.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
					message = Exceptions.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				Snapin.ShowMessageBox(
					message,
					Exceptions.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (PropertySheetException propertySheetException) {
				base.OnPropertyPageCanceled(sender, e);
				RefreshItem();
				throw propertySheetException;
			}
		}
		/// <summary>
		/// Same handling as cancel, except that the PropertySheetException path does not refresh
		/// the item.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e) {
			try {
				UpdateConfiguration();
				base.OnPropertyPageClosed(sender, e);
			}
			catch (ConnectionException) {
				String message = Exceptions.Resource_LostServerException_Text.GetString();
				if (Model.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
					message = Exceptions.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				Snapin.ShowMessageBox(
					message,
					Exceptions.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (PropertySheetException propertySheetException) {
				base.OnPropertyPageClosed(sender, e);
				throw propertySheetException;
			}
		}
		/// <summary>
		/// A null configuration from the model means nothing changed. The method then returns
		/// without saving or refreshing. Naming and license conflicts become PropertySheetException
		/// so the close and cancel handlers can pass them to the sheet. A synchronization conflict
		/// closes the sheet and warns, then still refreshes the display name and icons.
		/// </summary>
		private void UpdateConfiguration() {
			string configurationValue = Model.OnPropertyPageAppliedHelper();
			if (configurationValue != null) {
				Model.IdentityInfo.Configuration = configurationValue;
			}
			else {
				return;
			}
			try {
				Model.UpdateIdentityInfo();
				// The correlations node is refreshed after a save, as it is after a delete.
				if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null) {
					((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
				}
			}
			catch (SynchronizationConflictException) {
				propertySheet.Close();
				Snapin.ShowMessageBox(
					Exceptions.Resource_SyncConflictException.GetString(),
					Exceptions.Resource_SyncConflictException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcons.Warning);
			}
			catch (NamingConflictException) {
				throw new PropertySheetException(Exceptions.Resource_NamingConflictException.GetString());
			}
			catch (LicenseException licenseException) {
				throw new PropertySheetException(licenseException.Message);
			}
			displayName = Model.IdentityInfo.DisplayName;
			SetIcons();
			RefreshItem();
		}
		private void propertiesMenu_Handler(Object item, BaseNode node) {
			if (Exists()) {
				ShowPropertyPages();
			}
		}
		/// <summary>
		/// Looks the identity up by Name, not DisplayName, in the identities model. If it is gone,
		/// the method shows a message, logs a warning with the name, and refreshes and selects the
		/// parent so the stale row disappears.
		/// </summary>
		private bool Exists() {
			string name = Model.IdentityInfo.Name;
			if (Model.ApplicationModel.IdentitiesModel.IdentityInfos[name] == null) {
				Snapin.ShowMessageBox(
					Exceptions.Resource_GeneralNodeExistsException.GetString(),
					Exceptions.Resource_GeneralNodeExistsException_Caption.GetString()
				);
				Model.LogManager.Append(Diagnostics.Logging.LogLevel.Warning,
					Exceptions.Resource_GeneralNodeExistsException.GetString() + " :" + name);
				if (base.ParentNode != null) {
					base.ParentNode.OnRefresh();
					base.ParentNode.Select();
				}
				return false;
			}
			return true;
		}
		/// <summary>
		/// The base handling runs first, then the error goes to the collaboration event log.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t) {
			base.OnPropertySheetThreadException(sender, t);
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e) {
			base.OnPropertySheetActionErrorRaised(sender, e);
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}
		#endregion
		#region private variables
		private MenuItem propertiesMenu;
		/// <summary>
		/// Cache for GetAssemblyComponentProxy, shared by the Version, Location and Date getters.
		/// </summary>
		private AssemblyComponentProxy assemblyComponentProxy;
		private string componentTypeName;
		#endregion
	}
}
