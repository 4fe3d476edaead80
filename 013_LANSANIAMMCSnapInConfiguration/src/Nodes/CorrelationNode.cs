/*
 * Represents one correlation as a node in the MMC snap-in tree. It fills the result-pane columns
 * from the model's CorrelationInfo and deletes the correlation only after a server check, an
 * existence check, a rights check and a confirmation. It also builds a property sheet from a
 * category page, the pages supplied by the correlation's component and a details page. When the
 * sheet is closed or cancelled, the edited configuration string is written back and sent to the
 * server. If the category differs from the one captured when the sheet was built, the enclosing
 * correlations node is refreshed. Most user actions first call Exists, so a correlation removed
 * elsewhere is dropped from the tree instead of being edited.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Net.Sockets;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Process;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	#region Correlation
	/// <summary>
	/// CorrelationNode.
	/// </summary>
	public class CorrelationNode : BaseResultListNode, ICategorisationPage, IDetailPropertyPage, IHelpNode
	{
		/// <summary>
		/// Top menu entry whose handler runs the existence check before opening the property sheet.
		/// </summary>
		private MenuItem correlationProperties;
		/// <summary>
		/// Category captured when the property sheet is built. RefreshCategories compares against
		/// it, and it stays null until a sheet has been opened, so a delete before any sheet was
		/// opened refreshes whenever the category is non-null.
		/// </summary>
		private string currentCategory = null;
		/// <summary>
		/// Passed to ImportExportNodeHelper as the component type for import and export.
		/// </summary>
		private string componentTypeName;

		/// <summary>
		/// Erzeugt einen neuen CorrelationNode.
		/// </summary>
		public CorrelationNode(SnapinBase snapin, CorrelationModel correlationModel):base(snapin, correlationModel)
		{
			// Enables runtime property pages, which this class builds in
			// CreateRuntimePropertyPages.
			supportRunTimePropertyPages = true;
			// Initialize is also re-run by the CorrelationModel setter, so display name, icons and
			// menu follow a replaced model.
			Initialize();
		}

		/// <summary>
		/// Anpassung der Anzeige.
		/// </summary>
		public override void Initialize()
		{
			// The display name is read here and reused below for the property sheet caption.
			displayName = Model.CorrelationInfo.DisplayName;
			componentTypeName = "Correlations";
			// Handler f?r Top-Citems, ToolBar und standard-MMC-Verben hinzuf?gen
			new ImportExportNodeHelper(this, Model, base.Snapin, componentTypeName);

			// Icons zuweisen
			this.InitializeIcons();
			// The disabled, not-configured and default icon sets are filled first, then SetIcons
			// is called.
			this.SetIcons();

			//Item f?r Property-Dialog hinzuf?gen und zuweisen
			this.correlationProperties = new MenuItem(Resources.Resource_Properties.GetString(), Resources.Resource_Properties_Hint.GetString());
			// Each run of Initialize attaches this handler to a newly created menu item.
			this.correlationProperties.Handler += new MenuCommandHandler(this.correlationProperties_Handler);
			this.AddTopMenuItem(this.correlationProperties);
			//Standard-Verb hinzuf?gen
			this.MMC_Verbs = this.MMC_Verbs | 8u;
			//Caption des Property-Dialogs zuweisen
			this.PropertySheetCaption = Resources.Resource_CorrelationNode_PropertySheet_Caption.GetString(this.displayName);

			//Hilfedatei für das QuickHelp zuweißen
			this.helpFile = Resources.Resource_HelpFile_CorrelationNode.GetString();
		}

		/// <summary>
		/// CorrelationModel.
		/// </summary>
		public new CorrelationModel Model
		{
			// The as-cast yields null if the base model is not a CorrelationModel.
			get{return base.Model as CorrelationModel;}
			set{base.Model = value;}
		}


		/// <summary>
		/// Icons zuweisen.
		/// </summary>
		private void InitializeIcons()
		{
			//Initialisierung der verschiedenen Icons
			this.DisabledOpenIcon = Icons.Correlation_Disabled;
			this.DisabledClosedIcon = Icons.Correlation_Disabled;
			this.DisabledResultIcon = Icons.Correlation_Disabled;
			this.NotConfiguredOpenIcon = Icons.Correlation_NotConfigured;
			this.NotConfiguredClosedIcon = Icons.Correlation_NotConfigured;
			this.NotConfiguredResultIcon = Icons.Correlation_NotConfigured;
			this.DefaultOpenIcon = Icons.Correlation_Open;
			this.DefaultClosedIcon = Icons.Correlation_Closed;
			this.DefaultResultIcon = Icons.Correlation_Closed;
		}

		/// <summary>
		/// Gibt den Text fr die Spalte column.
		/// </summary>
		protected override string GetResultPaneName(int column)
		{
			// Columns 0 to 5 come from CorrelationInfo; any other column index falls through to
			// the base class.
			switch(column)
			{
				case 0: // Name
					return Model.CorrelationInfo.DisplayName;
				case 1: // Typ von Master
					// When the source has an identity provider name, that name is shown instead of
					// the data type.
					if(Model.CorrelationInfo.SourceIdentityProviderName != null && Model.CorrelationInfo.SourceIdentityProviderName != string.Empty)	//Wenn vertrieben
						return Model.CorrelationInfo.SourceIdentityProviderName;
					// The type name is resolved and mapped: "System.String" shows the text label,
					// "System.Int32" shows the number label, and any other type shows an empty
					// cell. For example, SourceType "System.Int32" displays the number resource.
					switch(Type.GetType(Model.CorrelationInfo.SourceType).FullName)
					{
						case "System.String":
							return Resources.Resource_CorrelationNode_Text.GetString();
						case "System.Int32":
							return Resources.Resource_CorrelationNode_Number.GetString();
					}
					return "";
				case 2: //Typ von Opponent
					// Same rule as column 1, applied to the target side.
					if(Model.CorrelationInfo.TargetIdentityProviderName != null && Model.CorrelationInfo.TargetIdentityProviderName != string.Empty)	//Wenn vertrieben
						return Model.CorrelationInfo.TargetIdentityProviderName;
					switch(Type.GetType(Model.CorrelationInfo.TargetType).FullName)
					{
						case "System.String":
							return Resources.Resource_CorrelationNode_Text.GetString();
						case "System.Int32":
							return Resources.Resource_CorrelationNode_Number.GetString();
					}
					return "";
				case 3: // Bidirektionale Beziehung
					if(Model.CorrelationInfo.Bidirectional)
						return Resources.Resource_CorrelationNode_Bidirectional.GetString();
					return Resources.Resource_CorrelationNode_Unidirectional.GetString();
				case 4: // Beziehungstyp
					// The stored value is cast to the CorrelationType enum so LocalisationHelper
					// can return its localized text.
					return LocalisationHelper.ToString((LANSANIA.Adapter.Integration.CorrelationType)Model.CorrelationInfo.CorrelationType);
				case 5: //Beschreibung
					return Model.CorrelationInfo.Description;
				default:
					return base.GetResultPaneName (column);
			}
		}

		/// <summary>
		/// L?schen des CorrelationNode.
		/// </summary>
		public override void OnDelete()
		{
			// Without a server connection, a warning is shown and the method returns before
			// base.OnDelete runs.
			if(!Model.CorrelationsModel.CollaborationModel.ServerModel.CheckServer())
			{
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),Resources.Resource_LostServerException_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.WARNING);
				return;
			}
			//Existenz ?berpr?fen
			if(!Exists())
				return;
			// CanDelete(false) is the rights check; if it fails, the user is only informed and
			// nothing is deleted.
			if(!Model.CanDelete(false))
			{
				base.Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(),Resources.Resource_GrantedRights_Insufficient_Caption.GetString(),MessageBoxButtons.OK,MessageBoxIcons.INFORMATION);
				return;
			}

			// The && short-circuits, so the confirmation dialog appears only when a collaboration
			// service exists. Only a Yes answer deletes the model entry, removes the tree item and
			// refreshes categories.
			if(this.Model.CollaborationModel.CollaborationServiceIsNotNull() && snapin.ShowMessageBox(Resources.Resource_CorrelationNode_Delete_Question.GetString(Model.CorrelationInfo.DisplayName),Resources.Resource_CorrelationNode_Delete_Caption.GetString(),MessageBoxButtons.YesNo,MessageBoxIcons.WARNING).Equals(System.Windows.Forms.DialogResult.Yes))
			{
				Model.DeleteCorrelationInfo();
				this.DeleteItem();
				RefreshCategories();
			}
			// Reached whether or not the user confirmed the deletion.
			base.OnDelete ();
		}

		/// <summary>
		/// Aktualisiert Kategorien
		/// </summary>
		private void RefreshCategories()
		{
			//Eltern-Node ermitteln
			BaseNode refreshNode = this.ParentNode;
			// Any failure is logged rather than propagated, because this runs inside delete and
			// sheet-closing paths.
			try
			{
				//Gucken ob es die Kategorie noch gibt
				if(Model.CorrelationInfo.Category != currentCategory)
				{
					// Walks up while the next ancestor is a CorrelationsNode. For example, with
					// the path correlation, CorrelationsNode for a category, root
					// CorrelationsNode, RulesNode, the walk starts at the category node, moves to
					// the root node, stops there because its parent is a RulesNode, and refreshes
					// the root node.
					while(refreshNode.ParentNode is CorrelationsNode)
					{
						refreshNode = refreshNode.ParentNode;
					}
					refreshNode.OnRefresh ();
				}
			}
			catch (Exception e)
			{
				snapin.LogManager.Append(e, "Error refreshing categories");
			}
		}
		
		/// <summary>
		/// Property-Dialog des CorrelationNode ffnen.
		/// </summary>
		public override void OnDblClick()
		{
			//Existenz ?berpr?fen
			if(Exists())
			{
				//Property-Dialog ?ffnen
				base.ShowPropertyPages();
				// The base handler runs only when the correlation still exists.
				base.OnDblClick ();
			}
		}

		/// <summary>
		/// Existenz der CorrelationInfo berpr?fen.
		/// </summary>
		/// <returns></returns>
		private bool Exists()
		{
			// The correlation is looked up by Name, not DisplayName; a null entry means it was
			// removed from the collection.
			string CorrelationName = Model.CorrelationInfo.Name;
			if(Model.CorrelationsModel.CorrelationInfos[CorrelationName] == null)
			{
				snapin.ShowMessageBox(Resources.Resource_GeneralNodeExistsException.GetString(),Resources.Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.DEBUG, Resources.Resource_GeneralNodeExistsException.GetString() + " :" + CorrelationName);
				// The parent is refreshed and selected so the stale entry disappears and focus
				// leaves this node.
				if(this.ParentNode != null)
				{
					this.ParentNode.OnRefresh();
					this.ParentNode.Select();
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// CorrelationModel.
		/// </summary>
		public CorrelationModel CorrelationModel
		{
			get{return Model;}
			set
			{
				// Replacing the model re-runs Initialize to refresh display name, icons, caption
				// and help file.
				Model = value;
				Initialize();
			}
		}

		/// <summary>
		/// Exist-Check and property sheet open.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="node"></param>
		private void correlationProperties_Handler(object item, BaseNode node)
		{
			//Existenz ?berpr?fen
			if(Exists())
				ShowPropertyPages();
		}

		/// <summary>
		/// Konfigurationsseite ffnen.
		/// </summary>
		public void StartConfiguration()
		{
			// Opens the sheet only for a correlation that is not yet configured; otherwise nothing
			// happens.
			if(!this.Model.CorrelationInfo.IsConfigured)
				ShowPropertyPages();
		}

		/// <summary>
		/// Kontrolle ob Eigenschaftenseiten geffnet werden knnen.
		/// </summary>
		/// <returns>True, wenn nderungen vorgenommen werden drfen.</returns>
		protected override bool CanOpenPropertyPage()
		{
			// check server connection
			if (!Model.CorrelationsModel.CollaborationModel.ServerModel.CheckServer()) {
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.WARNING);
				// Refused when the server is unreachable, before any rights check.
				return false;
			}
			
			// CanUpdate(false) decides whether the sheet may open; otherwise the
			// insufficient-rights message is shown.
			if(Model.CanUpdate(false))
				return true;
			base.Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(),Resources.Resource_GrantedRights_Insufficient_Caption.GetString(),MessageBoxButtons.OK);
			return false;
		}

		/// <summary>
		/// Runtimepropertypages of correlation.
		/// </summary>
		protected override void CreateRuntimePropertyPages()
		{
			// add infor and help buttons to propertysheet
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

			// Captured before pages are added, so the later category comparison sees the value as
			// it was when the sheet opened.
			currentCategory = Model.CorrelationInfo.Category;
			// Category-Page
			base.AddPropertyPage(Resources.Resource_PropertyPage_General_Caption.GetString(), typeof(PropertyPages.Common.CategoryPage));

			//Propertypages from correlation
			try
			{
				// The component and its context supply the correlation-specific pages.
				ContextBase context = Model.CorrelationInfo.Context as ContextBase;
				ComponentBase component = context.Component;

				PropertyPage[] propertyPages;
				bool activateApply;
				Type pageType;

				// The helper receives the sheet by reference and returns the pages, whether Apply
				// should be activated, and which page type that concerns.
				Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, context.IsConfigured, context.DisplayName, out propertyPages, out activateApply, out pageType);

				// The Apply state is stored only when both are set; otherwise earlier values of
				// pageType and activateApply stay unchanged.
				if ((activateApply)&&(pageType != null))
				{
					this.pageType = pageType;
					this.activateApply = activateApply;
				}

				// Component pages are placed between the category page and the details page.
				foreach (PropertyPage propertyPage in propertyPages)
				{
					base.AddPropertyPage(propertyPage);
				}
			}
			catch(SocketException)
			{
				// If the server answers again, the close-MMC text is shown instead of the plain
				// lost-server text.
				string message = Resources.Resource_LostServerException_Text.GetString();
				if (Model.CollaborationModel.ServerModel.CheckServer()) {
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.WARNING);
			}
			catch(Exception e)
			{
				// Other loading errors are only logged; the sheet still gets its details page.
				base.Snapin.LogManager.Append(e, "Error on loading property pages from correlation");
			}

			// Details Page
			base.AddPropertyPage(Resources.Resource_PropertyPage_Details_Caption.GetString(), typeof(PropertyPages.Common.DetailPage));

		}

		/// <summary>
		/// Update ConfigurationString in CorrelationInfo.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			// Only delegates; the configuration is written back on cancel and close, not here.
			base.OnPropertyPageApplied (sender, e);
		}

		/// <summary>
		/// Update ConfigurationString in CorrelationInfo.
		/// </summary>
		public override void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			try
			{
				// The configuration is saved before the base cancel handling, and categories are
				// refreshed last.
				this.UpdateConfiguration();
				base.OnPropertyPageCanceled (sender, e);
				RefreshCategories();
			}
			catch (ConnectionException)
			{
				// On a lost connection, the base handler and the category refresh are skipped;
				// only a message is shown.
				string message = Resources.Resource_LostServerException_Text.GetString();
				if (Model.CollaborationModel.ServerModel.CheckServer()) {
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.WARNING);
			}
			catch (PropertySheetException o)
			{
				// This exception comes from a naming or license conflict in UpdateConfiguration.
				// Base handling, item refresh and category refresh still run before the exception
				// is passed on to the sheet.
				base.OnPropertyPageCanceled (sender, e);
				this.RefreshItem();
				RefreshCategories();
				throw o;
			}
		}
		

		/// <summary>
		/// Update ConfigurationString in CorrelationInfo.
		/// </summary>
		public override void OnPropertyPageClosed(object sender, EventArgs e)
		{
			try
			{
				// Same order as the cancel path, but on this path a PropertySheetException does
				// not refresh the item.
				this.UpdateConfiguration();
				base.OnPropertyPageClosed (sender, e);
				RefreshCategories();
			}
			catch (ConnectionException)
			{
				string message = Resources.Resource_LostServerException_Text.GetString();
				if (Model.CollaborationModel.ServerModel.CheckServer()) {
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				}
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.WARNING);
			}
			catch (PropertySheetException o)
			{
				base.OnPropertyPageClosed (sender, e);
				RefreshCategories();
				throw o;
			}
		}

		private void UpdateConfiguration()
		{
			// A null string means there is nothing to write, so the method returns without a
			// server update or display change.
			string configurationString = Model.OnPropertyPageAppliedHelper();
			if (configurationString != null)
				Model.CorrelationInfo.Configuration = configurationString;
			else
				return;

			try 
			{
				this.Model.UpdateCorrelationInfo();
			}
			catch(SynchronizationConflictException)
			{
				// On a synchronization conflict, the sheet is closed and a warning shown, and
				// execution continues to refresh the name and icons.
				propertySheet.Close();
				snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(),Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.WARNING);
			}
			catch(NamingConflictException)
			{
				// Naming and license conflicts become PropertySheetException, which the close and
				// cancel handlers pass on.
				throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
			}		
			catch(LicenseException exc)
			{
				throw new PropertySheetException(exc.Message);
			}
			// The display name is re-read because it may have been edited on the category page.
			displayName = this.Model.CorrelationInfo.DisplayName;
			this.SetIcons();
		}

		#region ICategorisationPage-Implementierung
		/// <summary>
		/// Help link used for the property sheet's help button.
		/// </summary>
		string IHelpNode.HelpLink
		{
			get
			{
				return Resources.Resource_HelpFile_CorrelationNode_PropertyPage.GetString();
			}
		}
		Image ICategorisationPage.PageImage
		{
			get{return Resources.Resource_Image_Correlation_Medium.GetImage();}
		}
		/// <summary>
		/// Name is read-only on the category page (NameUpdateable returns false), while DisplayName
		/// may be edited.
		/// </summary>
		string ICategorisationPage.Name
		{
			get{return Model.CorrelationInfo.Name;}
			set{Model.CorrelationInfo.Name = value;}
		}
		string ICategorisationPage.DisplayName
		{
			get{return Model.CorrelationInfo.DisplayName;}
			set{Model.CorrelationInfo.DisplayName = value;}
		}
		string ICategorisationPage.Category
		{
			get{return Model.CorrelationInfo.Category;}
			set{Model.CorrelationInfo.Category = value;}

		}
		/// <summary>
		/// The category choices come from the parent correlations model, so all correlations share
		/// one category list.
		/// </summary>
		SortedList ICategorisationPage.Categories
		{
			get{return Model.CorrelationsModel.CategoryNames();}
		}
		bool ICategorisationPage.NameUpdateable
		{
			get{return false;}
		}
		bool ICategorisationPage.DisplayNameUpdateable
		{
			get{return true;}
		}
		#endregion

		#region IDetailPropertyPage-Implementierung
		string IDetailPropertyPage.Description
		{
			get{return Model.CorrelationInfo.Description;}
			set{Model.CorrelationInfo.Description = value;}
		}
		DateTime IDetailPropertyPage.DateCreated
		{
			// Stored timestamps are converted to local time for display.
			get{return CommonHelpers.ToLocalTime(Model.CorrelationInfo.DateCreated);}
		}
		DateTime IDetailPropertyPage.LastUpdated
		{
			get{return CommonHelpers.ToLocalTime(Model.CorrelationInfo.DateModified);}
		}
			bool IDetailPropertyPage.DisplayNameUpdateable
		{
			get{return true;}
		}
		#endregion

		/// <summary>
		/// Log errors in log-file and show it in node.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException (sender, t);
			// After base handling, the error is also written to the collaboration event log.
			Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
		}

		/// <summary>
		/// Log errors in log-file and show it in node.
		/// </summary>
		protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
		{
			base.OnPropertySheetActionErrorRaised (sender, e);
			// CorrelationModel returns the same instance as Model.
			CorrelationModel.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
		}
	}
	#endregion
}
