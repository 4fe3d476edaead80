/*
 * A snap-in tree node for one query method of an association. It shows the method in the result
 * pane, picks its icons from the method's state, and hosts its property sheet. ShowPropertyPages
 * picks the starting page, and CreateRuntimePropertyPages fills the sheet's settings and pages,
 * including pages built from the query's component. The applied, canceled and closed handlers
 * write changes back through the model and turn conflict exceptions into message boxes or
 * PropertySheetException. Delete, double-click and the Properties menu check Exists first. The
 * adapter page reads version, location and date from an assembly component proxy that is fetched
 * once and cached.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Net.Sockets;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using Resources = LANSANIA.MMC.SnapIn.Configuration.Resources;
using PropertyPage = LANSANIA.Adapter.Integration.UI.PropertyPage;
using ComponentBase = LANSANIA.Adapter.Integration.Runtime.ComponentBase;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	public class AssociationQueryNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
	{
		/// <summary>
		/// Added to the node's top menu in Initialize; its handler opens the property pages only
		/// while the query still exists.
		/// </summary>
		private MenuItem propertiesMenu;
		/// <summary>
		/// Only assigned inside GetAssemblyComponentProxy, on the first call that finds it null;
		/// later calls reuse it.
		/// </summary>
		private AssemblyComponentProxy assemblyComponentProxy;
		/// <summary>
		/// Set to "Queries" in Initialize and passed to the ImportExportNodeHelper there.
		/// </summary>
		private string componentTypeName;

		/// <summary>
		/// The run-time property page flag is set before Initialize runs, so it is already on when
		/// the node is built.
		/// </summary>
		public AssociationQueryNode(SnapinBase snapin, AssociationQueryModel associationQueryModel): base(snapin, associationQueryModel)
		{
			supportRunTimePropertyPages = true;
			Initialize();
		}

		public override void Initialize()
		{
			// displayName must be set before PropertySheetCaption below, because the caption is
			// formatted from it.
			displayName = Model.IntegrationMethodInfo.DisplayName;
			componentTypeName = "Queries";
			// The helper is built but not stored, so anything it does has to happen in its
			// constructor.
			new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);
			InitializeIcons();

			// SetIcons replaces every icon field that InitializeIcons just set with the
			// predefined-method or method set, and picks the image indexes.
			SetIcons();

			Refresh();

			PropertySheetCaption = Resources.Resource_AssociationQueryNode_PropertySheet_Caption.GetString(displayName);
			propertiesMenu = new MenuItem(Resources.Resource_Properties.GetString(), Resources.Resource_Properties_Hint.GetString());
			propertiesMenu.Handler += new MenuCommandHandler(propertiesMenu_Handler);
			AddTopMenuItem(propertiesMenu);
			MMC_Verbs |= 8u;
			helpFile = Resources.Resource_HelpFile_QueriesNode.GetString();
		}

		/// <summary>
		/// Hides the base Model with a typed view; the `as` cast yields null if the base model is
		/// some other type.
		/// </summary>
		public new AssociationQueryModel Model
		{
			get
			{
				return base.Model as AssociationQueryModel;
			}
			set
			{
				base.Model = value;
			}
		}

		private void InitializeIcons()
		{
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
		/// The first branch picks the icon set: predefined or plain method. The second branch picks
		/// the state. Not referencing gives the disabled icons. Referencing but not configured
		/// gives the not-configured icons. Referencing and configured gives the default icons. For
		/// example, a predefined method that is referencing and configured shows
		/// PredefinedMethod_Open and PredefinedMethod_Closed.
		/// </summary>
		protected override void SetIcons()
		{
			if(Model.IntegrationMethodInfo.IsPredefined)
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


			if(!Model.IntegrationMethodInfo.IsReferencing)
			{
				// The icon values are cast to int and used directly as image-list indexes.
				OpenImageIndex = (int)DisabledOpenIcon;
				ClosedImageIndex = (int)DisabledClosedIcon;
				ResultImageIndex = (int)DisabledResultIcon;
			}
			else if(!Model.IntegrationMethodInfo.IsConfigured)
			{
				OpenImageIndex = (int)NotConfiguredOpenIcon;
				ClosedImageIndex = (int)NotConfiguredClosedIcon;
				ResultImageIndex = (int)NotConfiguredResultIcon;
			}
			else 
			{
				OpenImageIndex = (int)DefaultOpenIcon;
				ClosedImageIndex = (int)DefaultClosedIcon;
				ResultImageIndex = (int)DefaultResultIcon;
			}
		}

		private AssemblyComponentProxy GetAssemblyComponentProxy()
		{ 
			if(assemblyComponentProxy == null)
			{
				// The lookup walks from the association up to the collaboration model's assemblies
				// and matches adapter assemblies against QueryInfo.
				assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), AssemblyType.Adapter, Model.QueryInfo);
			}
			return assemblyComponentProxy;
		}

		/// <summary>
		/// Columns 0 to 5 are filled here, and any other column falls through to the base. Column 3
		/// shows the base document name only for predefined methods, and is empty otherwise.
		/// </summary>
		protected override string GetResultPaneName(int column)
		{
			switch (column)
			{
				case 0:
					return Model.IntegrationMethodInfo.DisplayName;
				case 1:
					if(Model.IntegrationMethodInfo.IsPredefined)
					{
						return Resources.Resource_QueriesNode_PredefinedQueryMethod.GetString(); 
					}
					else
					{
						return Resources.Resource_QueriesNode_QueryMethod.GetString();
					}
				case 2:
					return Model.QueryInfo.DisplayName;
				case 3:
					if(Model.IntegrationMethodInfo.IsPredefined)
					{
						return Model.IntegrationMethodInfo.BaseDocumentName;
					}
					else
					{
						return "";
					}
				case 4:
					return LocalisationHelper.ToString(Model.QueryInfo.HasConfiguration);
				case 5:
					return Model.IntegrationMethodInfo.Description;
			}

			return base.GetResultPaneName(column);
		}

		/// <summary>
		/// Another AssociationQueryNode is dependent when it shares the same QueryInfo (compared
		/// with ==) and at least one of the two methods is not predefined. So two predefined
		/// methods on one query fall through to the base check. The parent node also counts as
		/// dependent.
		/// </summary>
		public override bool IsDependent(Library.BaseNode subNode)
		{
			if (subNode != null && this != null && this != subNode)
			{
				if(subNode is AssociationQueryNode)
				{
					AssociationQueryNode aqn = subNode as AssociationQueryNode;
					if(Model.QueryInfo == aqn.Model.QueryInfo && (!Model.IntegrationMethodInfo.IsPredefined || !aqn.Model.IntegrationMethodInfo.IsPredefined))
					{
						return true;
					}
				}
				else if(ParentNode == subNode)
				{
					return true;
				}
			}
			return base.IsDependent (subNode);
		}

		/// <summary>
		/// The checks run in order: the server is reachable, the query still exists, and the user
		/// has delete rights. Only then is the user asked to confirm. A predefined method deletes
		/// its method info; a plain method deletes the whole association query, but only when a
		/// collaboration service is present.
		/// </summary>
		public override void OnDelete()
		{
			if(!Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return ;
			}      

			if(!Exists())
			{
				return;
			}

			if(!Model.CanDelete(false))
			{
				Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK , MessageBoxIcons.Information);
				return;    
			}

			if(Model.IntegrationMethodInfo.IsPredefined)
			{
				if(snapin.ShowMessageBox(Resources.Resource_PredefinedMethod_Delete_Question.GetString(Model.IntegrationMethodInfo.DisplayName), Resources.Resource_PredefinedMethod_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes))
				{
					Model.DeletePredefinedMethodInfo();
					DeleteItem();
					RefreshParent();
				}
			}
			else if(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
			{
				if(snapin.ShowMessageBox(Resources.Resource_QueryNode_Delete_Question.GetString(Model.QueryInfo.DisplayName), Resources.Resource_QueryNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes))
				{
					Model.DeleteAssociationQueryInfo();
					DeleteItem();
					RefreshParent();
				}
			}

			// Runs whether or not the user confirmed, but not after any of the three early returns
			// above.
			base.OnDelete();

			// Only plain methods move the selection to the parent after a delete.
			if(!Model.IntegrationMethodInfo.IsPredefined)
			{
				ParentSelect();
			}

		}
    
		/// <summary>
		/// Only re-runs SetIcons, so a refresh updates the image indexes from the current model
		/// state.
		/// </summary>
		public void Refresh()
		{
			SetIcons();
		}

		/// <summary>
		/// Any failure is only logged. If ParentNode is null, the resulting exception is caught
		/// here as well.
		/// </summary>
		private void RefreshParent()
		{
			BaseNode parent = ParentNode;
			try
			{
				parent.OnRefresh();
				parent.OnExpand();
			}
			catch(Exception ex)
			{
				Snapin.LogManager.Append(ex, "Error refreshing parent node");
			}
		}

		private void ParentSelect()
		{
			BaseNode parent = ParentNode;
			try
			{
				parent.Select();
			}
			catch(Exception ex)
			{
				Snapin.LogManager.Append(ex, "Error selecting parent node");
			}
		}

		/// <summary>
		/// Does nothing when Exists fails; Exists has already shown the message and refreshed the
		/// parent.
		/// </summary>
		public override void OnDblClick()
		{
			if(Exists())
			{
				ShowPropertyPages();
				base.OnDblClick ();
			}
		}

		/// <summary>
		/// pageType must be set before the base call so the sheet opens on ParametersPage for
		/// predefined methods and on CharacteristicsPage otherwise.
		/// </summary>
		public override void ShowPropertyPages()
		{
			if(Model.IntegrationMethodInfo.IsPredefined)
			{
				pageType = typeof(ParametersPage);
			}
			else
			{
				pageType = typeof(CharacteristicsPage);
			}


			base.ShowPropertyPages ();

		}

		#region IDefaultPage Members

		Image IDefaultPage.PageImage
		{
			get
			{
				if(Model.IntegrationMethodInfo.IsPredefined)
				{
					return Resources.Resource_Image_PredefinedMethod_Medium.GetImage();  
				}
				else
				{
					return Resources.Resource_Image_Method_Medium.GetImage();
				}
			}
		}

		string IHelpNode.HelpLink
		{
			get 
			{
				return Resources.Resource_HelpFile_AssociationQueryNode_PropertyPage.GetString();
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
		/// Only predefined methods let the general page edit the display name; the name itself is
		/// never editable.
		/// </summary>
		bool IDefaultPage.DisplayNameUpdateable
		{
			get 
			{
				if(Model.IntegrationMethodInfo.IsPredefined)
				{
					return true;
				}
				else
				{
					return false;
				}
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
				return Model.AssociationModel.EntityModel.EntityInfo.AssemblyName;
			}
		}

		string IAdapterPage.Version
		{
			get
			{
				try
				{
				    int pos1, pos2; 
					string version;

					string s = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					pos1 = s.IndexOf("=");
					pos2 = s.IndexOf(",", pos1);
					version = s.Substring(pos1 + 1, pos2 - pos1 - 1);
					return version;
				}
				catch(Exception)
				{
					return Resources.Resource_Unknown.GetString();
				}
			}
		}

		/// <summary>
		/// Any failure along the proxy chain, including a null proxy, returns the Unknown text
		/// instead of throwing.
		/// </summary>
		string IAdapterPage.Location
		{
			get
			{
				try
				{
					return @"./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch(Exception)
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
					// DateTime.MinValue is treated as no date and shown as an empty string. The
					// second proxy call hits the cached proxy.
					if(GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue)
					{
						return CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString();
					}
					else
					{
						return "";
					}
				}
				catch(Exception)
				{
					return Resources.Resource_Unknown.GetString();
				}
			}
		}

		#endregion

		#region IDetailPropertyPage Members

		string IDetailPropertyPage.Description
		{
			get{return Model.IntegrationMethodInfo.Description;}
			set{Model.IntegrationMethodInfo.Description = value;}
		}

		/// <summary>
		/// Both dates pass through CommonHelpers.ToLocalTime before the details page sees them.
		/// </summary>
		DateTime IDetailPropertyPage.DateCreated
		{
			get{return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateCreated);}
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get{return CommonHelpers.ToLocalTime(Model.IntegrationMethodInfo.DateModified);}
		}

		bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get 
			{
				if(Model.IntegrationMethodInfo.IsPredefined)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		#endregion

		/// <summary>
		/// Opens the sheet only for methods that are not yet configured; configured ones are left
		/// alone.
		/// </summary>
		public void StartConfiguration()
		{
			if(!Model.IntegrationMethodInfo.IsConfigured)
			{
				ShowPropertyPages();
			}
		}

		#region BaseNode events

		/// <summary>
		/// The sheet may open only if the server answers and the user has update rights. Even then
		/// it opens only for referencing methods; disabled ones return false without a message.
		/// </summary>
		protected override bool CanOpenPropertyPage()
		{
			if(!Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return false;
			}   

			if(!Model.CanUpdate(false))
			{
				Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);
				return false;    
			}

			return Model.IntegrationMethodInfo.IsReferencing;
		}

		/// <summary>
		/// The settings keys are how the pages reach the model and service; Model is stored under
		/// both "Model" and "AssociationQueryModel". The pages are added in order: General, then
		/// the method pages, then the query's own pages, and Details last.
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			propertySheet.Settings.Add("IntegrationMethodInfos", Model.QueryInfo.IntegrationMethodInfos);
			propertySheet.Settings.Add("IntegrationMethodInfo", Model.IntegrationMethodInfo);
			propertySheet.Settings.Add("Model", Model);
			propertySheet.Settings.Add("AssociationQueryModel", Model);
			propertySheet.Settings.Add("NodeType", AdapterExtensionType.AssociationQueryNode);
			propertySheet.Settings.Add("CollaborationService", Model.AssociationModel.EntityModel.CollaborationModel.CollaborationService);

			// General Page
			AddPropertyPage(Resources.Resource_PropertyPage_General_Caption.GetString(), typeof(PropertyPages.Common.DefaultPage));

			// Method Pages
			if(!Model.IntegrationMethodInfo.IsPredefined)
			{
				AddPropertyPage(Resources.Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(), typeof(IntegrationMethodInfosPage));
				AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(), typeof(CharacteristicsPage));
			}
			else
			{
				AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_PropertiesPage_Caption.GetString(), typeof(ParametersPage));
				AddPropertyPage(Resources.Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption.GetString(), typeof(CharacteristicsPage));
			}
      
			// Query Pages
			try
			{
				// If Context is not a ContextBase, the null dereference is caught by the general
				// handler below and only logged. The Details page is still added afterwards.
				ContextBase queryContext = Model.QueryInfo.Context as ContextBase;
				ComponentBase component = queryContext.Component;

				// Create the runtime property pages from the query
				PropertyPage[] propertyPages;
				bool activateApply;
				Type type;

				Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, queryContext.IsConfigured, queryContext.DisplayName, out propertyPages, out activateApply, out type);
				// The helper's page type replaces the one chosen in ShowPropertyPages only when it
				// asks to activate Apply and returns a type.
				if (activateApply && type != null)
				{
					pageType=type;
					this.activateApply = activateApply;
				}

				// Initialising query ducomented propertypages
				foreach (PropertyPage page in propertyPages)
				{
					AddPropertyPage(page);
				}
			}
			catch(SocketException)
			{
				// The message starts as the plain lost-server text. If the server answers again by
				// now, the close-MMC text is shown instead.
				string message = Resources.Resource_LostServerException_Text.GetString();
				if(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);				
			}
			catch (Exception ex)
			{
				Snapin.LogManager.Append(ex, "Error on loading property pages from query");
			}

			// Detail Page
			AddPropertyPage(Resources.Resource_PropertyPage_Details_Caption.GetString(), typeof(PropertyPages.Application.DetailPage));
		}

		/// <summary>
		/// Only predefined methods are saved on Apply; plain methods save their configuration
		/// through UpdateConfiguration when the sheet is canceled or closed. The display name and
		/// icons are refreshed after the connection and sync-conflict cases too. Only a naming
		/// conflict leaves early, as a PropertySheetException.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			try
			{
				if(Model.IntegrationMethodInfo.IsPredefined)
				{
					Model.UpdatePredefinedIntegrationMethodInfo();
				}

			}
			catch(ConnectionException)
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch(SynchronizationConflictException )
			{
				// The sheet is closed before the conflict message is shown.
				propertySheet.Close();
				snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(), Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch(NamingConflictException)
			{
				throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
			}
      
			displayName = Model.IntegrationMethodInfo.DisplayName;
			SetIcons();
			Refresh();
		}

		/// <summary>
		/// Plain methods still run UpdateConfiguration on cancel, so a configuration returned by
		/// the model helper is saved. The finally block refreshes the parent even after the
		/// ConnectionException return. A PropertySheetException still lets the base cancel handling
		/// run before it is rethrown.
		/// </summary>
		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				if(!Model.IntegrationMethodInfo.IsPredefined)
				{
					UpdateConfiguration();
				}
				base.OnPropertyPageCanceled (sender, e);
			}
			catch(ConnectionException)
			{
				string message = Resources.Resource_LostServerException_Text.GetString();
				if(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}
			catch(PropertySheetException ex)
			{
				base.OnPropertyPageCanceled (sender, e);
				throw ex;
			}
			finally
			{
				RefreshParent();
			}
		}

		/// <summary>
		/// Matches the cancel path, but RefreshItem runs only when saving succeeds, and there is no
		/// parent refresh.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				if(!Model.IntegrationMethodInfo.IsPredefined)
				{
					UpdateConfiguration();
				}
				base.OnPropertyPageClosed (sender, e);
                RefreshItem();
			}
			catch(ConnectionException)
			{
				string message = Resources.Resource_LostServerException_Text.GetString();
				if(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
				{
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}
			catch(PropertySheetException ex)
			{
				base.OnPropertyPageClosed (sender, e);
				throw ex;
			}
		}

		#endregion BaseNode events

		private void UpdateConfiguration()
		{
			// A null result means there is nothing to save, so the method returns without touching
			// the model, the name or the icons.
			string configuration = Model.OnPropertyPageAppliedHelper();

			if(configuration != null)
			{
				Model.QueryInfo.Configuration = configuration;
			}
			else
			{
				return;
			}

			// Send the query info to the AssociationModel
			try
			{
				// A sync conflict closes the sheet and shows a message. Naming and license
				// conflicts are rethrown as PropertySheetException, carrying the license message
				// text where there is one.
				Model.UpdateAssociationQueryInfo();
			}
			catch(SynchronizationConflictException)
			{
				propertySheet.Close();
				snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(), Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch(NamingConflictException)
			{
				throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
			}
			catch(LicenseException le)
			{
				throw new PropertySheetException(le.Message);
			}
      
			displayName = Model.IntegrationMethodInfo.DisplayName;
			SetIcons();
			Refresh();  
		}

		private void propertiesMenu_Handler(object item, BaseNode node)
		{
			if(Exists())
			{
				ShowPropertyPages();
			}
		}

		/// <summary>
		/// Looks the query up by its Name in the association's QueryInfos. For example, a query
		/// whose name is no longer in that collection gets a message box and a Fatal log entry with
		/// the name appended. The parent is then refreshed and selected, and the method returns
		/// false.
		/// </summary>
		private bool Exists()
		{
			string name = Model.QueryInfo.Name;
			if(Model.AssociationModel.AssociationInfo.QueryInfos[name] == null)
			{
				snapin.ShowMessageBox(Resources.Resource_GeneralNodeExistsException.GetString(), Resources.Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.Fatal, Resources.Resource_GeneralNodeExistsException.GetString() + " :" + name);
				if(ParentNode != null)
				{
					ParentNode.OnRefresh();
					ParentNode.Select();
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Nothing happens while CheckOpenForms reports open forms for this node. A method
		/// configured on the model or in the snap-in refreshes normally. Otherwise
		/// StartConfiguration opens the property pages.
		/// </summary>
		public override void OnRefresh()
		{
			if(!snapin.CheckOpenForms(this))
			{
				return;
			}

			if(Model.IntegrationMethodInfo.IsConfigured || Model.IsMMCConfigured)
			{
				base.OnRefresh ();
			}
			else
			{
				StartConfiguration();
			}
		}

		/// <summary>
		/// After the base handling, the exception is also written to the collaboration event log as
		/// an error.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException (sender, t);
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		/// <summary>
		/// Action errors are also written to the collaboration event log, with the message and
		/// exception the sheet reported.
		/// </summary>
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised (sender, e);
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}
	}
}
