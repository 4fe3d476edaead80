/*
 * Provides the management-console node for one journal method attached to an association, built
 * around an AssociationJournalModel. Initialize sets the display name, icons, menu item and help
 * file. SetIcons then picks the icons from whether the method is predefined, referencing and
 * configured. Opening the property sheet goes through CanOpenPropertyPage and
 * CreateRuntimePropertyPages, which passes the model to the pages and adds any pages the journal's
 * adapter component supplies. Apply, cancel and close write changes back through the model, and
 * UpdateConfiguration does this for non-predefined methods. Delete, double-click, the Properties
 * menu and the property sheet all check Exists first, which confirms the journal is still listed
 * in the association.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Serves as both a tree node and a result-list row, and also acts as the data source for the
	/// General, Adapter, Details and Help parts of its property sheet through the interfaces it
	/// implements.
	/// </summary>
	public class AssociationJournalNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
	{
		/// <summary>
		/// Top-level Properties menu item created in Initialize; its handler opens the property
		/// sheet only if the journal still exists.
		/// </summary>
		private LANSANIA.MMC.Library.MenuItem propertiesMenu;

		/// <summary>
		/// Cached result of GetAssemblyComponentProxy, shared by the adapter page properties; it is
		/// set lazily and no shown code clears it.
		/// </summary>
		private Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy assemblyComponentProxy;
		/// <summary>
		/// Set to "Journals" in Initialize before it is passed to ImportExportNodeHelper.
		/// </summary>
		string componentTypeName;

		public AssociationJournalNode(SnapinBase snapin, AssociationJournalModel associationJournalModel) : base(snapin, associationJournalModel)
		{
			// Set before Initialize; the runtime pages themselves are added in
			// CreateRuntimePropertyPages.
			supportRunTimePropertyPages = true;
			Initialize();
		}

		public override void Initialize()
		{
			// Taken from the integration method info, not the journal info; OnPropertyPageApplied
			// and UpdateConfiguration read it again after edits.
			this.displayName = this.Model.IntegrationMethodInfo.DisplayName;
			this.componentTypeName = "Journals";
			// The helper instance is not kept, so any effect comes from its constructor; the cast
			// throws if the model is not a BaseCollaborationDocumentModel.
			new ImportExportNodeHelper(this, (BaseCollaborationDocumentModel) this.Model, snapin, componentTypeName);

			// InitializeIcons sets journal icons first, but SetIcons then overwrites all nine icon
			// fields with method icons and chooses the image indices; Refresh runs SetIcons again.
			this.InitializeIcons();
			this.SetIcons();
			this.Refresh();

			this.PropertySheetCaption = Resources.Resource_AssociationJournalNode_PropertySheet_Caption.GetString(this.displayName);

			// adding menu items
			this.propertiesMenu = new LANSANIA.MMC.Library.MenuItem(Resources.Resource_Properties.GetString(),Resources.Resource_Properties_Hint.GetString());
			this.propertiesMenu.Handler += new MenuCommandHandler(this.propertiesMenu_Handler);
			this.AddTopMenuItem(this.propertiesMenu);
			// Bitwise OR adds the Properties verb and keeps any verbs the base node already set.
			this.MMC_Verbs |= (uint)MMC_Verb.Properties;
			this.PropertySheetCaption = Resources.Resource_AssociationJournalNode_PropertySheet_Caption.GetString(this.displayName);

			this.helpFile = Resources.Resource_HelpFile_JournalNode.GetString();
		}

		/// <summary>
		/// The 'as' cast gives null when the stored model is of another type, and every member of
		/// this class would then fail on first use; the setter stores any value without checking.
		/// </summary>
		public AssociationJournalModel Model
		{
			get
			{
				return this.model as AssociationJournalModel;
			}
			set
			{
				this.model = value;
			}
		}

		private void InitializeIcons()
		{
			this.DisabledOpenIcon = Icons.Journal_Disabled;
			this.DisabledClosedIcon = Icons.Journal_Disabled;
			this.DisabledResultIcon = Icons.Journal_Disabled;
			this.NotConfiguredOpenIcon = Icons.Journal_NotConfigured;
			this.NotConfiguredClosedIcon = Icons.Journal_NotConfigured;
			this.NotConfiguredResultIcon = Icons.Journal_NotConfigured;
			this.DefaultOpenIcon = Icons.Journal_Open;
			this.DefaultClosedIcon = Icons.Journal_Closed;
			this.DefaultResultIcon = Icons.Journal_Closed;
		}

		/// <summary>
		/// Chooses the icons in two steps: first the icon set (predefined or plain method), then
		/// the state. Example: a predefined method that is referencing but not configured shows
		/// PredefinedMethod_NotConfigured at all three indices. A method that is not referencing
		/// always shows the disabled icons, whatever IsConfigured says.
		/// </summary>
		protected override void SetIcons()
		{
			if (this.Model.IntegrationMethodInfo.IsPredefined)
			{
				this.DisabledOpenIcon = Icons.PredefinedMethod_Disabled;
				this.DisabledClosedIcon = Icons.PredefinedMethod_Disabled;
				this.DisabledResultIcon = Icons.PredefinedMethod_Disabled;
				this.NotConfiguredOpenIcon = Icons.PredefinedMethod_NotConfigured;
				this.NotConfiguredClosedIcon = Icons.PredefinedMethod_NotConfigured;
				this.NotConfiguredResultIcon = Icons.PredefinedMethod_NotConfigured;
				this.DefaultOpenIcon = Icons.PredefinedMethod_Open;
				this.DefaultClosedIcon = Icons.PredefinedMethod_Closed;
				this.DefaultResultIcon = Icons.PredefinedMethod_Closed;
			}
			else
			{
				this.DisabledOpenIcon = Icons.Method_Disabled;
				this.DisabledClosedIcon = Icons.Method_Disabled;
				this.DisabledResultIcon = Icons.Method_Disabled;
				this.NotConfiguredOpenIcon = Icons.Method_NotConfigured;
				this.NotConfiguredClosedIcon = Icons.Method_NotConfigured;
				this.NotConfiguredResultIcon = Icons.Method_NotConfigured;
				this.DefaultOpenIcon = Icons.Method_Open;
				this.DefaultClosedIcon = Icons.Method_Closed;
				this.DefaultResultIcon = Icons.Method_Closed;
			}

			if (!this.Model.IntegrationMethodInfo.IsReferencing)
			{
				this.OpenImageIndex = (int) this.DisabledOpenIcon;
				this.ClosedImageIndex = (int) this.DisabledClosedIcon;
				this.ResultImageIndex = (int) this.DisabledResultIcon;
			}
			else
			{
				if (!this.Model.IntegrationMethodInfo.IsConfigured)
				{
					this.OpenImageIndex = (int) this.NotConfiguredOpenIcon;
					this.ClosedImageIndex = (int) this.NotConfiguredClosedIcon;
					this.ResultImageIndex = (int) this.NotConfiguredResultIcon;
				}
				else
				{
					this.OpenImageIndex = (int) this.DefaultOpenIcon;
					this.ClosedImageIndex = (int) this.DefaultClosedIcon;
					this.ResultImageIndex = (int) this.DefaultResultIcon;
				}
			}
		}

		/// <summary>
		/// Lazily finds the Journal-type assembly component that matches this journal by walking up
		/// to the collaboration model's assemblies proxy; if the lookup gives null, the next call
		/// tries again.
		/// </summary>
		private Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy GetAssemblyComponentProxy()
		{
			if (this.assemblyComponentProxy==null)
				this.assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(this.Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), Server.Definition.Services.AssemblyType.Journal, this.Model.JournalInfo);
			return this.assemblyComponentProxy;
		}

		/// <summary>
		/// Maps result-pane columns 0 to 5 to method name, kind, journal name, base document,
		/// configuration flag and description; other columns go to the base node.
		/// </summary>
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case 0:
					return this.Model.IntegrationMethodInfo.DisplayName;
				case 1:
					if (this.Model.IntegrationMethodInfo.IsPredefined)
					{
						return Resources.Resource_JournalsNode_PredefinedJournalMethod.GetString();
					}
					else
					{
						return Resources.Resource_JournalsNode_JournalMethod.GetString();
					}
				case 2:
					return this.Model.JournalInfo.DisplayName;
				case 3:
					// The base document name only applies to predefined methods, so plain methods
					// show an empty cell.
					if (this.Model.IntegrationMethodInfo.IsPredefined)
						return this.Model.IntegrationMethodInfo.BaseDocumentName;
					else
						return "";
				case 4:
					return LocalisationHelper.ToString(this.Model.JournalInfo.HasConfiguration);
				case 5:
					return this.Model.IntegrationMethodInfo.Description;
				default:
					return base.GetResultPaneName (column);
			}
		}

		/// <summary>
		/// Another journal node is dependent when it shares the same JournalInfo and at least one
		/// of the two methods is not predefined. Two predefined methods on one journal are not
		/// matched here and fall through to the base check. The parent node also counts as
		/// dependent.
		/// </summary>
		public override bool IsDependent(BaseNode subNode)
		{
			if (subNode != null && this != null && this != subNode)
			{
				AssociationJournalNode node = subNode as AssociationJournalNode;
				if (node != null)
				{
					if ((this.Model.JournalInfo == node.Model.JournalInfo) && ((!(this.Model.IntegrationMethodInfo.IsPredefined)) || (!(node.Model.IntegrationMethodInfo.IsPredefined))))
						return true;
				}
				else if (this.ParentNode == subNode)
					return true;
			}
			return base.IsDependent(subNode);
		}

		/// <summary>
		/// Checks run in a fixed order: server reachable, journal still present, delete rights,
		/// then user confirmation. A predefined method deletes only its method info. Otherwise the
		/// association journal info is deleted, but only when a collaboration service is present.
		/// </summary>
		public override void OnDelete()
		{
			if (!this.Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.Warning);
				return;
			}
			if (!this.Exists()) return;
			if (!this.Model.CanDelete(false))
			{
				Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString() ,Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}
			if (this.Model.IntegrationMethodInfo.IsPredefined)
			{
				DialogResult res = snapin.ShowMessageBox
					(Resources.Resource_PredefinedMethod_Delete_Question.GetString(this.Model.IntegrationMethodInfo.DisplayName),
						Resources.Resource_PredefinedMethod_Delete_Caption.GetString(),
						MessageBoxButtons.YesNo, MessageBoxIcons.Warning);
				if (res.Equals(DialogResult.Yes))
				{
					this.Model.DeletePredefinedMethodInfo();
					this.DeleteItem();
					this.RefreshParent();
				}
			}
			else if (this.Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
			{
					DialogResult res = snapin.ShowMessageBox
						(Resources.Resource_JournalNode_Delete_Question.GetString(this.Model.JournalInfo.DisplayName),
							Resources.Resource_JournalNode_Delete_Caption.GetString(),
							MessageBoxButtons.YesNo, MessageBoxIcons.Warning);
					if (res.Equals(DialogResult.Yes))
					{
						this.Model.DeleteAssociationJournalInfo();
						this.DeleteItem();
						this.RefreshParent();
					}
			}
			
			// Runs even when the user answered No or nothing was deleted.
			base.OnDelete();

			// Only non-predefined deletions move the selection to the parent.
			if (!this.Model.IntegrationMethodInfo.IsPredefined)
				this.ParentSelect();
		}

		public void Refresh()
		{
			this.SetIcons();
		}

		/// <summary>
		/// Refreshes and re-expands the parent after a delete; any failure, including a null
		/// ParentNode, is logged and not rethrown.
		/// </summary>
		private void RefreshParent()
		{
			BaseNode node = ParentNode;
			try
			{
				node.OnRefresh();
				node.OnExpand();
			}
			catch (Exception exc)
			{
				Snapin.LogManager.Append(exc, "Error refreshing parent node");
			}
		}

		/// <summary>
		/// Selection errors, including a null ParentNode, are only logged.
		/// </summary>
		private void ParentSelect()
		{
			BaseNode node = ParentNode;
			try
			{
				node.Select();
			}
			catch (Exception exc)
			{
				Snapin.LogManager.Append(exc, "Error selecting parent node");
			}
		}

		public override void OnDblClick()
		{
			if(this.Exists())
			{
				this.ShowPropertyPages();
				base.OnDblClick();
			}
		}

		/// <summary>
		/// Sets the page the sheet opens on; CreateRuntimePropertyPages may replace it with an
		/// adapter integration page.
		/// </summary>
		public override void ShowPropertyPages()
		{
			if (this.Model.IntegrationMethodInfo.IsPredefined)
				this.pageType = typeof(ParametersPage);
			else
				this.pageType = typeof(CharacteristicsPage);
			base.ShowPropertyPages ();
		}

		#region IHelpNode Members

		string IHelpNode.HelpLink
		{
			get
			{
				return Resources.Resource_HelpFile_AssociationJournalNode_PropertyPage.GetString();
			}
		}

		#endregion

		#region IDefaultPage Members

		Image IDefaultPage.PageImage
		{
			get
			{
				if (this.Model.IntegrationMethodInfo.IsPredefined)
					return Resources.Resource_Image_PredefinedMethod_Medium.GetImage();
				else
					return Resources.Resource_Image_Method_Medium.GetImage();
			}
		}

		string IDefaultPage.Name
		{
			get
			{
				return this.Model.IntegrationMethodInfo.Name;
			}
			set
			{
				this.Model.IntegrationMethodInfo.Name = value;
			}
		}

		string IDefaultPage.DisplayName
		{
			get
			{
				return this.Model.IntegrationMethodInfo.DisplayName;
			}
			set
			{
				this.Model.IntegrationMethodInfo.DisplayName = value;
			}
		}

		/// <summary>
		/// Only predefined methods let the General page edit the display name; NameUpdateable below
		/// is always false.
		/// </summary>
		bool IDefaultPage.DisplayNameUpdateable
		{
			get
			{
				if (this.Model.IntegrationMethodInfo.IsPredefined)
					return true;
				return false;
			}
		}

		bool IDefaultPage.NameUpdateable
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region IAdapterPage Members

		string IAdapterPage.AdapterName
		{
			get
			{
				return this.Model.AssociationModel.EntityModel.EntityInfo.AssemblyName;
			}
		}

		string IAdapterPage.Version
		{
			get
			{
				try
				{
					string typeAssemblyQualifiedName = this.GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					int fromIndex = typeAssemblyQualifiedName.IndexOf("=");
					int toIndex = typeAssemblyQualifiedName.IndexOf(",", fromIndex);
					string result = typeAssemblyQualifiedName.Substring(fromIndex+1, toIndex-fromIndex-1);

					return result;
				}
				catch (Exception)
				{
					return Resources.Resource_Unknown.GetString();
				}
			}
		}

		string IAdapterPage.Location
		{
			get
			{
				try
				{
					// Any failure along the chain, such as a null proxy or folder, returns the
					// Unknown text.
					return "./"+this.GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch (Exception)
				{
					return Resources.Resource_Unknown.GetString();
				}
			}
		}

		string IAdapterPage.Date
		{
			get
			{
				try
				{
					// DateTime.MinValue counts as no date and gives an empty string; any other
					// value is converted with CommonHelpers.ToLocalTime before formatting.
					return this.GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue ? CommonHelpers.ToLocalTime(this.GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() : "";
				}
				catch (Exception)
				{
					return Resources.Resource_Unknown.GetString();
				}
			}
		}

		#endregion

		#region IDetailPropertyPage Members

		string IDetailPropertyPage.Description
		{
			get
			{
				return this.Model.IntegrationMethodInfo.Description;
			}
			set
			{
				this.Model.IntegrationMethodInfo.Description = value;
			}
		}

		DateTime IDetailPropertyPage.DateCreated
		{
			get
			{
				// Stored dates are converted with CommonHelpers.ToLocalTime before the Details
				// page shows them.
				return CommonHelpers.ToLocalTime(this.Model.IntegrationMethodInfo.DateCreated);
			}
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get
			{
				return CommonHelpers.ToLocalTime(this.Model.IntegrationMethodInfo.DateModified);
			}
		}

		bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get
			{
				if (this.Model.IntegrationMethodInfo.IsPredefined)
					return true;
				return false;
			}
		}

		#endregion

		/// <summary>
		/// starts configuration of an adapter by adding the configuration page and displaying it
		/// </summary>
		public void StartConfiguration()
		{
			// OnRefresh calls this for unconfigured methods, so a refresh can open the property
			// sheet.
			if (!this.Model.IntegrationMethodInfo.IsConfigured)
				ShowPropertyPages();
		}

		/// <summary>
		/// Refuses when the server is unreachable or update rights are missing, showing a message
		/// in each case; otherwise only referencing methods may open.
		/// </summary>
		protected override bool CanOpenPropertyPage()
		{
			if (!this.Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.Warning);
				return false;
			}

			if (!this.Model.CanUpdate(false))
			{
				Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);
				return false;
			}

			return this.Model.IntegrationMethodInfo.IsReferencing;
		}

		/// <summary>
		/// Passes shared objects to the pages through Settings, with the model under both "Model"
		/// and "AssociationJournalModel". Pages are added in order: General, two method-specific
		/// pages, any pages from the adapter, then Details. Details is added even when loading the
		/// adapter pages fails.
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			this.propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			this.propertySheet.HelpLink = ((IHelpNode)this).HelpLink;
			this.propertySheet.Settings.Add("IntegrationMethodInfos", this.Model.JournalInfo.IntegrationMethodInfos);
			this.propertySheet.Settings.Add("IntegrationMethodInfo", this.Model.IntegrationMethodInfo);
			this.propertySheet.Settings.Add("Model", this.Model);
			this.propertySheet.Settings.Add("AssociationJournalModel", this.Model);
			this.propertySheet.Settings.Add("NodeType", AdapterExtensionType.AssociationJournalNode);
			this.propertySheet.Settings.Add("CollaborationService", this.Model.AssociationModel.EntityModel.CollaborationModel.CollaborationService);

			this.AddPropertyPage(Resources.Resource_PropertyPage_General_Caption.GetString(),typeof (DefaultPage));
			if(!this.Model.IntegrationMethodInfo.IsPredefined)
			{
				this.AddPropertyPage(Resources.Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(),typeof(IntegrationMethodInfosPage));
				this.AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),typeof(CharacteristicsPage));
			}
			else
			{
				this.AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_PropertiesPage_Caption.GetString(),typeof(ParametersPage));
				this.AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(),typeof(CharacteristicsPage));
			}
			try
			{
				// If the context is not a ContextBase, the next line throws a
				// NullReferenceException; the general catch logs it and no adapter pages are
				// added.
				Server.Definition.Models.Contexts.ContextBase context = this.Model.JournalInfo.Context as Server.Definition.Models.Contexts.ContextBase;
				LANSANIA.Adapter.Integration.Runtime.ComponentBase component = context.Component;
				LANSANIA.Adapter.Integration.UI.PropertyPage[] propertyPages;
				bool addIntegrationPage;
				Type integrationPageType;
				// The model helper decides from the adapter component which adapter pages are
				// added and whether an integration page exists.
				this.Model.CreateRuntimePropertyPagesHelper(ref this.propertySheet, component, context.IsConfigured, context.DisplayName, out propertyPages, out addIntegrationPage, out integrationPageType);
				#region integration page
				// An integration page becomes the starting page and turns on activateApply.
				if (addIntegrationPage && integrationPageType != null)
				{
					this.pageType = integrationPageType;
					activateApply = addIntegrationPage;
				}
				#endregion
				foreach(LANSANIA.Adapter.Integration.UI.PropertyPage propertyPage in propertyPages)
					this.AddPropertyPage(propertyPage);
			}
			catch (System.Net.Sockets.SocketException)
			{
				string s = Resources.Resource_LostServerException_Text.GetString();
				if (this.Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
					s = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				
				snapin.ShowMessageBox(s,Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.Warning);
			}
			catch (Exception exc)
			{
				this.Snapin.LogManager.Append(exc, "Error on loading property pages from journal");
			}
			this.AddPropertyPage(Resources.Resource_PropertyPage_Details_Caption.GetString(),typeof(DetailPage));
		}

		/// <summary>
		/// Only predefined methods are saved on Apply; plain methods save their adapter
		/// configuration in UpdateConfiguration on cancel or close. After connection or sync errors
		/// the name and icons are still refreshed, but a naming conflict escapes as
		/// PropertySheetException before that.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			try
			{
				if (this.Model.IntegrationMethodInfo.IsPredefined)
				{
					this.Model.UpdatePredefinedIntegrationMethodInfo();
				}
			}
			catch (Models.Exceptions.ConnectionException)
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Models.Exceptions.SynchronizationConflictException)
			{
				// The sheet is closed before the sync-conflict message is shown.
				this.propertySheet.Close();
				this.snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(),Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Models.Exceptions.NamingConflictException)
			{
				throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
			}
			displayName = this.Model.IntegrationMethodInfo.DisplayName;
			this.SetIcons();
			this.Refresh();
		}

		/// <summary>
		/// Plain methods still run UpdateConfiguration on cancel, so a configuration the helper
		/// returns is saved even then. On a PropertySheetException the base cancel still runs
		/// before the exception is rethrown.
		/// </summary>
		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				if(!this.Model.IntegrationMethodInfo.IsPredefined)
					UpdateConfiguration();

				base.OnPropertyPageCanceled(sender, e);
			}
			catch (Models.Exceptions.ConnectionException)
			{
				string s = Resources.Resource_LostServerException_Text.GetString();
				if (this.Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
					s = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				
				snapin.ShowMessageBox(s,Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.Warning);
			}
			catch (PropertySheetException exc)
			{
				base.OnPropertyPageCanceled(sender, e);
				throw exc;
			}
		}

		/// <summary>
		/// Matches the cancel path, and also refreshes the list item after a successful close.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				if(!this.Model.IntegrationMethodInfo.IsPredefined)
					UpdateConfiguration();
				base.OnPropertyPageClosed(sender,e);
				RefreshItem();
			}
			catch (Models.Exceptions.ConnectionException)
			{
				string s = Resources.Resource_LostServerException_Text.GetString();
				if (this.Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
					s = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				
				snapin.ShowMessageBox(s,Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.Warning);
			}
			catch (PropertySheetException exc)
			{
				base.OnPropertyPageClosed(sender, e);
				throw exc;
			}
		}

		/// <summary>
		/// A null result from the helper means there is no new configuration: nothing is written
		/// and the icons are not refreshed. Naming and license errors become PropertySheetException
		/// for the sheet. ConnectionException is not caught here and reaches the close and cancel
		/// handlers.
		/// </summary>
		private void UpdateConfiguration()
		{
			string configurationResult = this.Model.OnPropertyPageAppliedHelper();

			if (configurationResult!=null)
				this.Model.JournalInfo.Configuration = configurationResult;
			else return;

			try
			{
				this.Model.UpdateAssociationJournalInfo();
			}
			catch (Models.Exceptions.SynchronizationConflictException)
			{
				this.propertySheet.Close();
				this.snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(),Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Models.Exceptions.NamingConflictException)
			{
				throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
			}
			catch (Models.Exceptions.LicenseException exc)
			{
				throw new PropertySheetException(exc.Message);
			}
			displayName = this.Model.IntegrationMethodInfo.DisplayName;
			this.SetIcons();
			this.Refresh();
		}

		private void propertiesMenu_Handler(object item, BaseNode node)
		{
			if (this.Exists())
				this.ShowPropertyPages();
		}

		/// <summary>
		/// Looks up the journal by name in the association's JournalInfos. If it is missing, shows
		/// a message, logs it at Fatal level, refreshes and selects the parent if there is one, and
		/// returns false.
		/// </summary>
		private bool Exists()
		{
			string informationName = this.Model.JournalInfo.Name;
			if(this.Model.AssociationModel.AssociationInfo.JournalInfos[informationName]==null)
			{
				snapin.ShowMessageBox(Resources.Resource_GeneralNodeExistsException.GetString(),Resources.Resource_GeneralNodeExistsException_Caption.GetString());
				this.Model.LogManager.Append(LogLevel.Fatal,Resources.Resource_GeneralNodeExistsException.GetString()+" :"+informationName);
				if(ParentNode != null)
				{
					this.ParentNode.OnRefresh();
					this.ParentNode.Select();
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Skips the refresh when CheckOpenForms returns false. An unconfigured method, if the
		/// model is not MMC-configured either, opens its property sheet instead of refreshing.
		/// </summary>
		public override void OnRefresh()
		{
			if (!this.snapin.CheckOpenForms(this))
				return;
			if ((this.Model.IntegrationMethodInfo.IsConfigured) || (this.Model.IsMMCConfigured))
			{
				base.OnRefresh();
			}
			else
			{
				StartConfiguration();
			}
		}

		/// <summary>
		/// Base handling runs first; the error is then also written to the collaboration event log.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException(sender, t);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error,"Unexpected error occured in property sheet.",t.Exception);
		}

		/// <summary>
		/// Base handling runs first; the error is then written to the collaboration event log with
		/// its message and exception.
		/// </summary>
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised(sender, e);
			this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}
	}
}
