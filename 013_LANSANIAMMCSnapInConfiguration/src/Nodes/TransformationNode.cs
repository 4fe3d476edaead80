/*
 * Represents one transformation as a result-list node, wiring its context menu, icons, result-pane
 * columns, property sheet and delete action to a TransformationModel. Editing and deleting run in
 * a fixed order: check the server connection, confirm the transformation is still listed in the
 * collaboration model's collection, check rights, then act. The property sheet stacks a category
 * page, pages supplied by the transformation's runtime component, and a detail page. On close or
 * cancel, the runtime editor's changes are written back and the category tree is refreshed if the
 * category changed. In the refresh and property-sheet paths, a lost connection becomes a warning
 * box rather than a thrown exception.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Net.Sockets;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	public class TransformationNode : BaseResultListNode, IDetailPropertyPage, ICategorisationPage, IHelpNode
	{
		private MenuItem editTransformation; //Menu item to call the designer
		/// <summary>
		/// Category captured when the runtime pages are built; RefreshCategories compares the
		/// current category with it, and while it is still null any non-null category counts as
		/// changed.
		/// </summary>
		private string currentCategory;
		private string componentTypeName;

		private MenuItem propertiesMenu;

		public TransformationNode(SnapinBase snapin, TransformationModel transformationModel)
			: base(snapin, transformationModel)
		{
			// Lets the model react when this node raises its custom-editor creation event.
			this.OnCustomEditorCreateEvent += new NodeNotificationHandler(transformationModel.TransformationModel_OnCustomEditorCreateEvent);

			supportRunTimePropertyPages = true;
			Initialize();
		}

		/// <summary>
		/// Class initialization.
		/// </summary>
		public override void Initialize()
		{
			// Display name, icons, menu entries, sheet caption and help file all come from the
			// current model, so the TransformationModel setter runs this again after replacing it.
			displayName = Model.TransformationInfo.DisplayName;
			componentTypeName = "Transformations";

			ImportExportNodeHelper helper = new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);

			// The icon slots must be filled before SetIcons, which only reads them.
			InitializeIcons();

			SetIcons();

			this.editTransformation = new MenuItem(
				Resource_TransformationNode_EditTransformation.GetString(), Resource_TransformationNode_EditTransformation_Hint.GetString());
			this.editTransformation.Handler
				+= new MenuCommandHandler(this.NewMenuHandler_EditTransformation);
			this.AddTopMenuItem(this.editTransformation);

			propertiesMenu = new MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
			propertiesMenu.Handler += new MenuCommandHandler(this.propertiesMenu_Handler);
			this.AddTopMenuItem(propertiesMenu);

			this.MMC_Verbs = this.MMC_Verbs | 8u;

			// The caption is formatted with the display name read at the top of this method.
			this.PropertySheetCaption = Resource_TransformationNode_PropertySheet_Caption.GetString(displayName);

			helpFile = Resource_HelpFile_TransformationNode.GetString();
		}

		/// <summary>
		/// Transformation model.
		/// </summary>
		public TransformationModel Model
		{
			get { return base.Model as TransformationModel; }
			set { base.Model = value; }
		}

		/// <summary>
		/// Initializes the icons.
		/// </summary>
		private void InitializeIcons()
		{
			// The disabled and not-configured states use one image for open, closed and result.
			// Only the default state tells open from closed, and its result pane shows the closed
			// image.
			this.DisabledOpenIcon = Icons.Transformation_Disabled;
			this.DisabledClosedIcon = Icons.Transformation_Disabled;
			this.DisabledResultIcon = Icons.Transformation_Disabled;

			this.NotConfiguredOpenIcon = Icons.Transformation_NotConfigured;
			this.NotConfiguredClosedIcon = Icons.Transformation_NotConfigured;
			this.NotConfiguredResultIcon = Icons.Transformation_NotConfigured;

			this.DefaultOpenIcon = Icons.Transformation_Open;
			this.DefaultClosedIcon = Icons.Transformation_Closed;
			this.DefaultResultIcon = Icons.Transformation_Closed;
		}

		/// <summary>
		/// Column handler.
		/// </summary>
		/// <param name="column">Current column.</param>
		/// <returns>Name as string.</returns>
		protected override string GetResultPaneName(int column)
		{
			// Columns 0 to 5 map to transformation name, source application, source entity, target
			// application, target entity and description. For example, column 3 yields the target
			// application's display name; any other column falls through to the base.
			switch (column)
			{
				case 0:
					return Model.TransformationInfo.DisplayName;

				case 1:
					return Model.SourceApplication.DisplayName;
				
				case 2:
					return Model.SourceEntity.DisplayName;

				case 3:
					return Model.TargetApplication.DisplayName;
				
				case 4:
					return Model.TargetEntity.DisplayName;

				case 5:
					return Model.TransformationInfo.Description;
			}
			return base.GetResultPaneName(column);
		}

		protected void NewMenuHandler_EditTransformation(object sender, BaseNode arg)
		{
			// The server check runs first so a lost connection gets its own warning. Exists then
			// shows its own message and refreshes the parent when the transformation is gone.
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return;
			}

			if (!this.Exists()) return;

			// Only the admin-user protection level may open the editor; anyone else gets the
			// insufficient-rights message.
			if (this.Model.CollaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				this.OpenCustomEditor();
			}
			else
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
				Resource_GrantedRights_Insufficient_Caption.GetString(),
				MessageBoxButtons.OK);
			}
		}

		public override void OnDblClick()
		{
			// If the transformation is gone nothing opens; Exists has already reported it and
			// refreshed the parent.
			if (this.Exists())
			{
				this.ShowPropertyPages();
				base.OnDblClick();
			}
		}

		public override void OnRefresh()
		{
			// Icons are recomputed first because the model's referencing or configured state may
			// have changed.
			this.SetIcons();

			RefreshTransformationsNode();
		}

		public override void OnDelete()
		{
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return;
			}

			if (!this.Exists()) return;

			// CanDelete(false) checks delete rights; without them the user is told and
			// base.OnDelete is skipped, as it is on the two earlier returns.
			if (!this.Model.CanDelete(false))
			{
				this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}
			else
			{
				if (this.Model.CollaborationModel.CollaborationServiceIsNotNull())
				{
					// The model entry is deleted before the node leaves the tree. A No answer, or
					// a missing collaboration service, still reaches base.OnDelete below.
					if (snapin.ShowMessageBox(Resource_TransformationNode_Delete_Question.GetString(this.Model.TransformationInfo.DisplayName),
							Resource_TransformationNode_Delete_Question_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes))
					{
						this.Model.DeleteTransformationInfo();
						this.DeleteItem();

						RefreshCategories();
					}
				}
			}

			base.OnDelete();
		}

		#region Util

		/// <summary>
		/// Refreshes the transformations node.
		/// </summary>
		private void RefreshTransformationsNode()
		{
			// Climbs while the next ancestor is a TransformationsNode, ending at the highest one
			// in an unbroken chain. For example, with this node under a category
			// TransformationsNode under a root TransformationsNode, parent moves from the category
			// to the root, which is then refreshed. If the direct parent is not a
			// TransformationsNode, nothing is refreshed.
			BaseNode parent = base.ParentNode;

			try
			{
				while (parent.ParentNode is TransformationsNode)
				{
					parent = parent.ParentNode;
				}

				if (parent is TransformationsNode)
				{
					parent.OnRefresh();
				}
			}
			catch (ConnectionException)
			{
				// The lost-server text is the default; if the server now answers again, the text
				// asking to close MMC is shown instead. Any other failure is only logged.
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error refreshing transformations");
			}
		}

		/// <summary>
		/// Refreshes the category node when necessary.
		/// </summary>
		private void RefreshCategories()
		{
			BaseNode parent = base.ParentNode;

			try
			{
				// Refreshes only when the category differs from the one captured when the sheet
				// opened. Unlike RefreshTransformationsNode, the ancestor reached is refreshed
				// even if it is not a TransformationsNode.
				if (this.Model.TransformationInfo.Category != currentCategory)
				{
					while (parent.ParentNode is TransformationsNode)
					{
						parent = parent.ParentNode;
					}

					parent.OnRefresh();
				}
			}
			catch (ConnectionException)
			{
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error refreshing categories");
			}
		}

		/// <summary>
		/// Chekcs if the node exists.
		/// </summary>
		/// <returns>True, if the node exists; otherwise false.</returns>
		private bool Exists()
		{
			// Looks the transformation up by Name, not display name, in the collaboration model's
			// collection. A null entry means it is no longer listed, so the user is warned, the
			// name is logged, and the parent is refreshed and selected.
			var name = this.Model.TransformationInfo.Name;

			// check if transformation set exists
			if (this.Model.CollaborationModel.TransformationsModel.TransformationInfos[name] == null)
			{
				snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());
				this.Model.LogManager.Append(LogLevel.Error, Resource_GeneralNodeExistsException.GetString() + " :" + name);

				if (this.ParentNode != null)
				{
					this.ParentNode.OnRefresh();
					this.ParentNode.Select();
				}

				return false;
			}

			return true;
		}

		public TransformationModel TransformationModel
		{
			get
			{
				return Model;
			}
			set
			{
				Model = value;

				// Running Initialize again brings display name, icons, caption and help file in
				// line with the new model.
				Initialize();
			}
		}
		#endregion

		/// <summary>
		/// Help link.
		/// </summary>
		string IHelpNode.HelpLink
		{
			// Property-page help resource for this node; CreateRuntimePropertyPages hands it to
			// the sheet as its help link.
			get { return Resource_HelpFile_TransformationNode_PropertyPage.GetString(); }
		}

		#region IDetailPropertyPage Members

		string IDetailPropertyPage.Description
		{
			get { return Model.TransformationInfo.Description; }
			set { Model.TransformationInfo.Description = value; }
		}

		DateTime IDetailPropertyPage.DateCreated
		{
			// Stored timestamps pass through CommonHelpers.ToLocalTime before display.
			get { return CommonHelpers.ToLocalTime(Model.TransformationInfo.DateCreated); }
		}

		DateTime IDetailPropertyPage.LastUpdated
		{
			get { return CommonHelpers.ToLocalTime(Model.TransformationInfo.DateModified); }
		}

		bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get { return true; }
		}

		#endregion

		#region ICategorisationPage Members

		Image ICategorisationPage.PageImage
		{
			get { return Resource_Image_Transformation_Medium.GetImage(); }
		}

		string ICategorisationPage.Name
		{
			get { return Model.TransformationInfo.Name; }
			set { Model.TransformationInfo.Name = value; }
		}

		string ICategorisationPage.DisplayName
		{
			get { return Model.TransformationInfo.DisplayName; }
			set { Model.TransformationInfo.DisplayName = value; }
		}

		string ICategorisationPage.Category
		{
			get { return Model.TransformationInfo.Category; }
			set { Model.TransformationInfo.Category = value; }
		}

		SortedList ICategorisationPage.Categories
		{
			// Category choices are all category names the transformations model reports.
			get { return Model.TransformationsModel.CategoryNames(); }
		}

		bool ICategorisationPage.NameUpdateable
		{
			// The internal name cannot be edited here while the display name can; Exists relies on
			// Name to find the transformation.
			get { return false; }
		}

		bool ICategorisationPage.DisplayNameUpdateable
		{
			get { return true; }
		}
		#endregion

		protected override bool CanOpenPropertyPage()
		{
			// Same connection check as the other actions, then update rights through
			// CanUpdate(false); either failure shows a message and the sheet does not open.
			if (!this.Model.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);

				return false;
			}
			if (Model.CanUpdate(false))
			{
				return true;
			}
			else
			{
				Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
				Resource_GrantedRights_Insufficient_Caption.GetString(),
				MessageBoxButtons.OK);

				return false;
			}
		}

		protected override void CreateRuntimePropertyPages()
		{
			// Pages go in a fixed order: general category page, runtime component pages, detail
			// page.
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			// Captured here so RefreshCategories can later tell whether this sheet changed the
			// category.
			currentCategory = Model.TransformationInfo.Category;

			// general page
			AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(CategoryPage));

			try
			{
				// runtime characteristics editor
				var context = Model.TransformationInfo.Context as ContextBase;
				// If the context is not a ContextBase, the cast yields null and this line throws;
				// the general catch logs it, and only the general and detail pages appear.
				ComponentBase component = context.Component;

				LANSANIA.Adapter.Integration.UI.PropertyPage[] pages;
				bool activateApply;
				Type pageType;

				Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, context.IsConfigured, context.DisplayName, out pages, out activateApply, out pageType);

				// The apply flag and page type are stored only when both are provided; otherwise
				// the node keeps its earlier values.
				if (activateApply == true && pageType != null)
				{
					this.pageType = pageType;
					this.activateApply = activateApply;
				}

				foreach (LANSANIA.Adapter.Integration.UI.PropertyPage pp in pages)
					AddPropertyPage(pp);
			}
			catch (SocketException )
			{
				// Socket and connection failures both produce the lost-server warning, with the
				// text chosen as in RefreshTransformationsNode.
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (ConnectionException)
			{
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error on loading property pages from process");
			}

			// details
			AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
		}

		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			base.OnPropertyPageApplied(sender, e);
		}

		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			// Runtime changes are written before the base saves and closes, then categories
			// refresh. A PropertySheetException from UpdateConfiguration still lets the base close
			// and the categories refresh before it is rethrown to show its message.
			try
			{
				// apply runtime characteristics editor
				UpdateConfiguration();

				// save, refresh and close propertysheet
				base.OnPropertyPageClosed(sender, e);

				RefreshCategories();
			}
			catch (ConnectionException)
			{
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				// if the exception thrown is PropertySheetException 
				//save, refresh, close propertysheet and display the error message
				base.OnPropertyPageClosed(sender, e);
				RefreshCategories();

				throw ex;
			}
		}

		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			// Cancel also writes the runtime editor's changes back. On a PropertySheetException,
			// the item is refreshed as well before rethrowing.
			try
			{
				// apply runtime characteristics editor
				UpdateConfiguration();

				// cancel and close propertysheet
				base.OnPropertyPageCanceled(sender, e);

				RefreshCategories();
			}
			catch (ConnectionException)
			{
				string exceptionText = Resource_LostServerException_Text.GetString();

				if (Model.CollaborationModel.ServerModel.CheckServer())
				{
					exceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				snapin.ShowMessageBox(exceptionText, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (PropertySheetException ex)
			{
				// if the exception thrown is PropertySheetException 
				//save, refresh, close propertysheet and display the error message
				base.OnPropertyPageCanceled(sender, e);
				this.RefreshItem();
				RefreshCategories();

				throw ex ;
			}
		}

		/// <summary>
		/// Applies the changes.
		/// </summary>
		private void UpdateConfiguration()
		{
			// A null result means the runtime editor reported no changes, so nothing is written
			// and the display name and icons stay as they are.
			string runtimeChanges = Model.OnPropertyPageAppliedHelper();

			if (runtimeChanges != null)
			{
				Model.TransformationInfo.Configuration = runtimeChanges;
			}
			else
			{
				return;
			}

			// A synchronization conflict closes the sheet and warns but does not stop the display
			// name and icon refresh below. Naming and license conflicts become a
			// PropertySheetException for the close and cancel handlers.
			try
			{
				// update transformation
				Model.UpdateTransformationInfo();
			}
			catch (SynchronizationConflictException)
			{
				propertySheet.Close();

				snapin.ShowMessageBox(Resource_SyncConflictException.GetString(),
					Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
			}
			catch (NamingConflictException)
			{
				throw new PropertySheetException(Resource_NamingConflictException.GetString());
			}
			catch (LicenseException ex)
			{
				throw new PropertySheetException(ex.Message);
			}

			// refresh transformation
			displayName = Model.TransformationInfo.DisplayName;
			SetIcons();
		}

		private void propertiesMenu_Handler(object item, BaseNode node)
		{
			// Same existence check as double-click, without the base double-click handling.
			if (this.Exists())
			{
				this.ShowPropertyPages();
			}
		}

		protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException(sender, t);

            // Besides the base handling, the error and its exception go to the collaboration
            // model's event log.
            Model.CollaborationModel.AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised(sender, e);

            // Action errors, including those raised when BaseScopeHeaderNode.CreatePropertySheet
            // fails, are also written to the collaboration event log.
            Model.CollaborationModel.AppendEventLog(LANSANIA.Adapter.Integration.LogEntryType.Error, e.Message, e.Exception);
		}
	}
}
