/*
 * Runs the window where a user maps a source document type onto a target document type, keeps the
 * mapping as serialized XML, and compiles it into an assembly. Construction runs InitializeUI,
 * which builds the menus, toolbars and docked panels. It then runs InitializeDesigner, which joins
 * the two trees, the two property controls and a DiagramForm child into a DesignerControlContext,
 * and finally Clear and Save record an empty baseline. The transformationXml field is the shared
 * snapshot: Save, SaveAs, OpenTransformation and BuildTransformation refresh it, and HasChanged
 * compares a fresh serialization against it. Menu clicks go through PerformAction by item ID,
 * selection events call UpdateMappingMenuItems, and closing runs Exit, which may build and sets
 * DialogResult for the caller.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using System.CodeDom.Compiler;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Transformation.UI.Data.Serialization;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.CodeGen;
using LANSANIA.Transformation.Data;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using LANSANIA.Adapter.Integration;
using LANSANIA.Transformation.UI.Helper;


namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// MDI container form that hosts one DiagramForm child in a tabbed MDI area, with the source
	/// tree on the left, the target tree on the right, a property panel under each tree and a
	/// compiler output panel at the bottom.
	/// </summary>
	internal class DesignerForm : Form, IDesignerForm
	{
		private System.ComponentModel.IContainer components;
		private Bar mainMenuBar;
		private Syncfusion.Windows.Forms.Tools.DockingManager dockingManager1;
		private Panel sourceDocumentPanel;
		private Panel targetDocumentPanel;
		private Panel sourcePropertyPanel;
		private Panel targetPropertyPanel;
		private ImageList dockImages;
		private ImageList menuImages;
		private Controls.AisDocumentTypeTree leftTree;
		private Controls.AisDocumentTypeTree rightTree;
		private Controls.PropertyControl leftProperties;
		private Controls.PropertyControl rightProperties;
		public Syncfusion.Windows.Forms.Tools.TabbedMDIManager mdiManager;
		/// <summary>
		/// Source document type passed to the constructor. InitializeDesigner casts it to
		/// AisComplexTypeBase, so any other type makes construction throw.
		/// </summary>
		private AisDocumentType leftType = null;
		private Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager mainFrameBarManager;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiView;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiEdit;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiMapping;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSourceDocument;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biTargetDocument;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSourceProperties;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biTargetProperties;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSortByTreeStructure;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSortBySourceTreeStructure;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiSortBy;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSortByName;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSortBySourceName;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSortAscending;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biDefaultMapping;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCustomCodeMapping;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCorrelationMapping;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biFunctoidMapping;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiFile;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biBuildTransformation;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCustomizeMatchCondition;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biPruneCollection;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRemove;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRemoveLink;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRemoveAllSources;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRemoveSourceCollection;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCustomizeCollectionFilter;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSave;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biSaveAs;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biOpenFrom;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biExit;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCustomReferences;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiHelp;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biHelpTopic;
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar fileBar;
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar editBar;
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar mappingBar;
		private Panel outputPanel;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biOutput;
		/// <summary>
		/// Target document type passed to the constructor, with the same AisComplexTypeBase
		/// requirement as leftType.
		/// </summary>
		private AisDocumentType rightType = null;
		/// <summary>
		/// Result of the last BuildTransformation: the compiled assembly, or null when compilation
		/// produced none. Callers read it through OutputAssembly after the form closes.
		/// </summary>
		private Assembly outputAssembly = null;
		/// <summary>
		/// Docked list control that BuildTransformation fills with the compiler's errors.
		/// </summary>
		private CompilerOutput compilerOutput;
		/// <summary>
		/// Last saved serialization of the mapping. It is the input that BuildTransformation
		/// compiles and the baseline that HasChanged compares against; null means nothing has been
		/// saved.
		/// </summary>
		private XmlDocument transformationXml = null;
		/// <summary>
		/// Set by the TransformationXml setter when XML arrives before the form is visible. OnLoad
		/// then opens it, and OpenTransformation always resets the flag.
		/// </summary>
		private bool loadTransformation = false;
		/// <summary>
		/// Passed into the context and into the TransformationReader. Its DisplayName starts the
		/// diagram header.
		/// </summary>
		private CollaborationBase collaboration;
		private ImageManager imageManager;
		private DesignerControlContext context;
		/// <summary>
		/// Created when the field is initialized, so it already exists when InitializeDesigner
		/// hands it to the context and makes it an MDI child of this form.
		/// </summary>
		private DiagramForm form = new DiagramForm();
		private string transformationDisplayName;
		private string sourceApplicationDisplayName;
		private string targetApplicationDisplayName;
		private string sourceEntityDisplayName;
		private string targetEntityDisplayName;
		/// <summary>
		/// Full path of the help file, resolved in the constructor; ShowHelp opens it.
		/// </summary>
		private string helpFile;

		/// <summary>
		/// Field-level resource manager used by the constructor, InitializeDesigner and the event
		/// handlers. InitializeUI declares a local of the same name that hides it.
		/// </summary>
		private System.Resources.ResourceManager resources =
			new System.Resources.ResourceManager( typeof( DesignerForm ) );

		/// <summary>
		/// The order of steps matters here. InitializeUI must run first because InitializeDesigner
		/// uses the trees, property controls, docking manager and MDI manager it creates.
		/// InitializeDesigner creates the context, which UpdateMappingMenuItems, Clear, Save and
		/// the ReferencedAssemblies assignment all need.
		/// </summary>
		public DesignerForm( AisDocumentType left, AisDocumentType right, Assembly[] customReferences, CollaborationBase collaboration,
			string transformationDisplayName, string sourceApplicationDisplayName, string targetApplicationDisplayName,
			string sourceEntityDisplayName, string targetEntityDisplayName )
		{
			leftType = left;
			rightType = right;
			this.collaboration = collaboration;
			this.transformationDisplayName = transformationDisplayName;
			this.sourceApplicationDisplayName = sourceApplicationDisplayName;
			this.targetApplicationDisplayName = targetApplicationDisplayName;
			this.sourceEntityDisplayName = sourceEntityDisplayName;
			this.targetEntityDisplayName = targetEntityDisplayName;
			// The help file name comes from resources and is joined to the folder of the executing
			// assembly, not to the current working directory.
			helpFile = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), resources.GetString("HelpFile"));
			InitializeUI();
			InitializeDesigner();
			// Runs with nothing selected yet, so it mostly resets the mapping and edit items to
			// disabled and unchecked.
			UpdateMappingMenuItems();

			// Clearing and then saving makes transformationXml hold the serialization of an empty
			// mapping. HasChanged therefore reports false until the user edits something or the
			// TransformationXml setter loads other content.
			Clear();
			Save();

			// Assigned after the baseline save, once the context exists.
			context.ReferencedAssemblies = customReferences;
		}

		/// <summary>
		/// Overload that also selects the transformation language. The chained constructor always
		/// builds the context with CSharp, so the given language replaces that value only after the
		/// full setup and baseline save have run.
		/// </summary>
		public DesignerForm( AisDocumentType left, AisDocumentType right, TransformationLanguage language, Assembly[] customReferences, CollaborationBase collaboration,
			string transformationDisplayName, string sourceApplicationDisplayName, string targetApplicationDisplayName,
			string sourceEntityDisplayName, string targetEntityDisplayName )
			: this( left, right, customReferences, collaboration, transformationDisplayName, sourceApplicationDisplayName, 
			targetApplicationDisplayName, sourceEntityDisplayName, targetEntityDisplayName )
		{
			context.TransformationLanguage = language;
		}
		
		#region Dispose
		/// <summary>
		/// Disposing the components container also disposes everything that InitializeUI created
		/// with it: the bar manager, the docking manager and both image lists.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Initialize Methods
		/// <summary>
		/// Binds the two document types to the trees, builds the shared DesignerControlContext,
		/// shows the diagram child and labels the window and panels. For each side the root name is
		/// the type's Caption unless its TypeSet.Creator is non-null and non-empty, in which case
		/// Creator wins. For example, an empty Creator with Caption "Order" gives "Order".
		/// </summary>
		private void InitializeDesigner()
		{
			string leftRootName = ( ( AisComplexTypeBase ) leftType ).Caption;
			string rightRootName = ( ( AisComplexTypeBase ) rightType ).Caption;
			if ( ( ( AisComplexTypeBase ) leftType ).TypeSet.Creator != null && ( ( AisComplexTypeBase ) leftType ).TypeSet.Creator != string.Empty )
			{
				leftRootName = ( ( AisComplexTypeBase ) leftType ).TypeSet.Creator;
			}
			if ( ( (AisComplexTypeBase) rightType ).TypeSet.Creator != null && ( ( AisComplexTypeBase ) rightType ).TypeSet.Creator != string.Empty )
			{
				rightRootName = ( ( AisComplexTypeBase ) rightType ).TypeSet.Creator;
			}

			// InitializeUI set both trees' DocumentType to null; the real types are assigned here,
			// before the context that wraps the trees is created.
			leftTree.DocumentType = leftType;
			rightTree.DocumentType = rightType;

			// The context ties together both trees, both property controls and the diagram form.
			// The language starts as CSharp, and the longer constructor may replace it later.
			context = new DesignerControlContext( leftTree, rightTree, leftProperties, rightProperties,
				form, TransformationLanguage.CSharp, collaboration );
			// Both subscriptions route selection changes to UpdateMappingMenuItems, which keeps
			// the Mapping and Edit items in step with what is selected in the diagram.
			context.ForwardDiagram.SelectedComponentUpdated += new EventHandler(MappingDiagram_SelectedComponentUpdated);
			context.SelectedItemChanged += new EventHandler(context_SelectedItemChanged);

			// Works only because InitializeUI already set IsMdiContainer, and the MDI manager
			// attached there turns this child into a tab.
			form.MdiParent = this;
			// Header format is "<collaboration>: <sourceApp>.<sourceEntity> ->
			// <targetApp>.<targetEntity>".
			form.Header = collaboration.DisplayName + ": " + sourceApplicationDisplayName + "." + 
				sourceEntityDisplayName + " -> " + targetApplicationDisplayName + "." + targetEntityDisplayName;

			// Applies a fixed 8.25 pt Tahoma font to the active tab of every tab group the MDI
			// manager currently hosts.
			foreach (Syncfusion.Windows.Forms.Tools.TabHost host in mdiManager.TabGroupHosts)
			{
				host.MDITabPanel.ActiveTabFont = new Font("Tahoma", 8.25f);
			}

			// The child is shown first and then given the same context object this form uses, so
			// both forms work on one shared state.
			form.Show();

			form.Context = this.Context;
			
			// The window icon is read from an embedded manifest resource of this assembly.
			Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));

			// Closing is routed to Exit, which decides whether to build, whether to keep the form
			// open, and what DialogResult the caller sees.
			Closing += new System.ComponentModel.CancelEventHandler(DesignerForm_Closing); 

			// The title is the resource title followed by the transformation display name in
			// parentheses.
			Text = resources.GetString("$this.Text") + " (" + transformationDisplayName + ")";

			// Dock captions join a localized prefix or suffix with the root names computed above.
			// The public label properties can overwrite them later.
			dockingManager1.SetDockLabel(sourceDocumentPanel, resources.GetString("leftTitleSourceLeading") + " " + leftRootName);
			dockingManager1.SetDockLabel(sourcePropertyPanel, leftRootName + " " + resources.GetString("propertiesFollowingTag"));
			dockingManager1.SetDockLabel(targetDocumentPanel, resources.GetString("rightTitleTargetLeading") + " " + rightRootName);
			dockingManager1.SetDockLabel(targetPropertyPanel, rightRootName + " " + resources.GetString("propertiesFollowingTag"));
		}

		/// <summary>
		/// Builds the menu bar, the three toolbars, the docking layout and the MDI manager in the
		/// style of generated designer code. It registers one ItemClicked handler for every item;
		/// that handler dispatches on each item's ID string. All controls and items exist before
		/// any of them is configured, so the later steps can cross-reference them freely.
		/// </summary>
		private void InitializeUI()
		{
			// The image manager must exist before the item setup below, because several items and
			// the docking manager take their image lists and indices from it.
			imageManager = new ImageManager();
			components = new System.ComponentModel.Container();
			// This local manager hides the field of the same name; both read the resources of
			// DesignerForm.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesignerForm));
			this.mainFrameBarManager = new Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager(this.components, this);
			this.mainMenuBar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "MainMenu");
			this.pbiFile = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biSave = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSaveAs = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biOpenFrom = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biExit = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiView = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biSourceDocument = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biTargetDocument = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSourceProperties = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biTargetProperties = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biOutput = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiSortBy = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biSortByName = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSortBySourceName = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSortByTreeStructure = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSortBySourceTreeStructure = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biBuildTransformation = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCustomReferences = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCustomizeMatchCondition = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biPruneCollection = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiEdit = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biRemove = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biRemoveLink = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biRemoveAllSources = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biRemoveSourceCollection = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCustomizeCollectionFilter = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biSortAscending = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiMapping = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biDefaultMapping = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCustomCodeMapping = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCorrelationMapping = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biFunctoidMapping = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiHelp = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biHelpTopic = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.fileBar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "File Toolbar");
			this.editBar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "Edit Toolbar");
			this.mappingBar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.mainFrameBarManager, "Mapping Toolbar");
			this.menuImages = new System.Windows.Forms.ImageList(this.components);
			this.dockingManager1 = new Syncfusion.Windows.Forms.Tools.DockingManager( this.components );
			this.dockImages = new System.Windows.Forms.ImageList(this.components);
			this.sourceDocumentPanel = new System.Windows.Forms.Panel();
			this.leftTree = new LANSANIA.Transformation.UI.Controls.AisDocumentTypeTree();
			this.targetDocumentPanel = new System.Windows.Forms.Panel();
			this.rightTree = new LANSANIA.Transformation.UI.Controls.AisDocumentTypeTree();
			this.sourcePropertyPanel = new System.Windows.Forms.Panel();
			this.leftProperties = new LANSANIA.Transformation.UI.Controls.PropertyControl();
			this.targetPropertyPanel = new System.Windows.Forms.Panel();
			this.rightProperties = new LANSANIA.Transformation.UI.Controls.PropertyControl();
			this.outputPanel = new System.Windows.Forms.Panel();
			this.mdiManager = new Syncfusion.Windows.Forms.Tools.TabbedMDIManager();
			this.compilerOutput = new LANSANIA.Transformation.UI.Controls.CompilerOutput();
			// Layout of the four panels stays suspended until the matching ResumeLayout calls at
			// the end of this method, so docking and sizing are not laid out piece by piece.
			this.sourceDocumentPanel.SuspendLayout();
			this.targetDocumentPanel.SuspendLayout();
			this.sourcePropertyPanel.SuspendLayout();
			this.targetPropertyPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainFrameBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockingManager1)).BeginInit();
			((System.Collections.ArrayList)(this.mainFrameBarManager.Bars)).Add(this.mainMenuBar);
			((System.Collections.ArrayList)(this.mainFrameBarManager.Bars)).Add(this.fileBar);
			((System.Collections.ArrayList)(this.mainFrameBarManager.Bars)).Add(this.editBar);
			((System.Collections.ArrayList)(this.mainFrameBarManager.Bars)).Add(this.mappingBar);
			// Toolbar customization and positions are neither saved nor reloaded, so each session
			// starts from the layout built here.
			this.mainFrameBarManager.AutoPersistCustomization = false;
			this.mainFrameBarManager.AutoLoadToolBarPositions = false;
			this.mainFrameBarManager.Categories.Add(this.mainMenuBar);
			this.mainFrameBarManager.Categories.Add(this.fileBar);
			this.mainFrameBarManager.Categories.Add(this.editBar);
			this.mainFrameBarManager.Categories.Add(this.mappingBar);
			this.mainFrameBarManager.EnableCustomizing = false;
			this.mainFrameBarManager.ExpandPartialMenusAfterDelay = true;
			this.mainFrameBarManager.Form = this;
			this.mainFrameBarManager.FormName = "DesignerForm";
			this.mainFrameBarManager.CurrentBaseFormType = "System.Windows.Form.Form";
			this.mainFrameBarManager.ImageList = this.menuImages;
			// Every item that can be clicked is registered with the manager. This registration is
			// what makes mainFrameBarManager_ItemClicked fire for it and lets ToggleDockingControl
			// find items with FindItem.
			this.mainFrameBarManager.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biSave,
				this.biSaveAs,
				this.biOpenFrom,
				this.biSourceDocument,
				this.biExit,
				this.biSortByName,
				this.biSortBySourceName,
				this.biTargetDocument,
				this.biSourceProperties,
				this.biTargetProperties,
				this.biSortByTreeStructure,
				this.biSortBySourceTreeStructure,
				this.biOutput,
				this.pbiSortBy,
				this.pbiView,
				this.pbiFile,
				this.pbiEdit,
				this.biBuildTransformation,
				this.biCustomReferences,
				this.pbiMapping,
				this.biDefaultMapping,
				this.biCustomCodeMapping,
				this.biCorrelationMapping,
				this.biFunctoidMapping,
				this.biRemove,
				this.biRemoveLink,
				this.biRemoveAllSources,
				this.biRemoveSourceCollection,
				this.biCustomizeCollectionFilter,
				this.biSortAscending,
				this.biCustomizeMatchCondition,
				this.biPruneCollection,
				this.pbiHelp,
				this.biHelpTopic});
			this.mainFrameBarManager.LargeIcons = false;
			this.mainFrameBarManager.LargeImageList = this.menuImages;
			this.mainFrameBarManager.PartialMenusResetDelay = 100;
			this.mainFrameBarManager.ResetCustomization = true;
			this.mainFrameBarManager.ShowItemsInCustomizationDialog = false;
			this.mainFrameBarManager.UsePartialMenus = true;
			// The single click entry point: all menu and toolbar clicks reach PerformAction, which
			// selects the action from the item's ID.
			this.mainFrameBarManager.ItemClicked += new Syncfusion.Windows.Forms.Tools.XPMenus.BarItemClickedEventHandler(this.mainFrameBarManager_ItemClicked);
			this.mainMenuBar.BarName = resources.GetString("mainMenu.BarName");
			this.mainMenuBar.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)(((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.StackWithoutGrip | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical) 
				| Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.IsMainMenu)));
			this.mainMenuBar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.pbiFile,
				this.pbiEdit,
				this.pbiView,
				this.pbiMapping,
				this.pbiHelp});
			this.mainMenuBar.Manager = this.mainFrameBarManager;
			this.pbiFile.CategoryIndex = 0;
			this.pbiFile.ID = "pbiFile";
			this.pbiFile.ImageIndex = -1;
			this.pbiFile.IsRecentlyUsedItem = true;
			this.pbiFile.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biOpenFrom,
				this.biSave,
				this.biSaveAs,
				this.biBuildTransformation,
				this.biCustomReferences,
				this.biExit});
			// Separators in the File menu fall at item positions 3 and 5, which are Build
			// Transformation and Exit.
			this.pbiFile.SeparatorIndices.AddRange(new int[] {
				3,
				5});
			this.pbiFile.Shortcut = System.Windows.Forms.Shortcut.None;
			this.pbiFile.ShortcutText = "";
           
			this.pbiFile.Text = resources.GetString("pbiFile.Text");
			this.pbiFile.Tooltip = resources.GetString("pbiFile.ToolTip");
			this.pbiFile.UsePartialMenus = true;
			this.pbiFile.Visible = true;
			// The resource tooltip assigned a few lines above is replaced with null, so the
			// top-level File menu shows no tooltip. The same pattern repeats for Edit, View,
			// Mapping and Help.
			this.pbiFile.Tooltip = ((string)(null));
			this.biSave.CategoryIndex = 4;
			this.biSave.ID = "biSave";
			this.biSave.ImageIndex = 3;
			this.biSave.IsRecentlyUsedItem = true;
			this.biSave.Shortcut = System.Windows.Forms.Shortcut.None;
			this.biSave.ShortcutText = "";
			this.biSave.Text = resources.GetString("biSave.Text");
			this.biSave.Tooltip = resources.GetString("biSave.ToolTip");
			this.biSave.Visible = true;
			this.biSaveAs.CategoryIndex = 5;
			this.biSaveAs.Enabled = true;
			this.biSaveAs.ID = "biSaveAs";
			this.biSaveAs.IsRecentlyUsedItem = true;
			this.biSaveAs.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Default;
			this.biSaveAs.Text = resources.GetString("biSaveAs.Text");
			this.biSaveAs.Tooltip = resources.GetString("biSaveAs.ToolTip");
			this.biSaveAs.Visible = true;
			this.biOpenFrom.CategoryIndex = 5;
			this.biOpenFrom.Enabled = true;
			this.biOpenFrom.ID = "biOpenFrom";
			this.biOpenFrom.IsRecentlyUsedItem = true;
			this.biOpenFrom.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Default;
			this.biOpenFrom.Text = resources.GetString("biOpenFrom.Text");
			this.biOpenFrom.Tooltip = resources.GetString("biOpenFrom.ToolTip");
			this.biOpenFrom.Visible = true;
			this.biCustomReferences.CategoryIndex = 5;
			this.biCustomReferences.Enabled = true;
			this.biCustomReferences.ID = "biCustomReferences";
			this.biCustomReferences.IsRecentlyUsedItem = true;
			this.biCustomReferences.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Default;
			this.biCustomReferences.Text = resources.GetString("biCustomReferences.Text");
			this.biCustomReferences.Tooltip = resources.GetString("biCustomReferences.ToolTip");
			this.biCustomReferences.Visible = true;
			this.biBuildTransformation.CategoryIndex = 3;
			this.biBuildTransformation.Enabled = true;
			this.biBuildTransformation.ID = "biBuildTransformation";
			this.biBuildTransformation.ImageIndex = 4;
			this.biBuildTransformation.IsRecentlyUsedItem = true;
			this.biBuildTransformation.Shortcut = System.Windows.Forms.Shortcut.None;
			this.biBuildTransformation.ShortcutText = "";
			this.biBuildTransformation.Text = resources.GetString("biBuildTransformation.Text");
			this.biBuildTransformation.Tooltip = resources.GetString("biBuildTransformation.ToolTip");
			this.biBuildTransformation.Visible = true;
			this.biExit.CategoryIndex = 4;
			this.biExit.Enabled = true;
			this.biExit.ID = "biExit";
			this.biExit.ImageIndex = -1;
			this.biExit.IsRecentlyUsedItem = true;
			this.biExit.Shortcut = System.Windows.Forms.Shortcut.None;
			this.biExit.ShortcutText = "";
			this.biExit.Text = resources.GetString("biExit.Text");
			this.biExit.Tooltip = resources.GetString("biExit.ToolTip");
			this.biExit.Visible = true;
			this.pbiEdit.CategoryIndex = 0;
			this.pbiEdit.ID = "pbiEdit";
			this.pbiEdit.IsRecentlyUsedItem = true;
			this.pbiEdit.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biRemove,
				this.biRemoveLink,
				this.biRemoveAllSources,
				this.biRemoveSourceCollection,
				this.biCustomizeCollectionFilter});
			this.pbiEdit.SeparatorIndices.AddRange(new int[] {
				1,
				4,
				6});
			this.pbiEdit.Text = resources.GetString("pbiEdit.Text");
			this.pbiEdit.Tooltip = resources.GetString("pbiEdit.ToolTip");
			this.pbiEdit.UsePartialMenus = true;
			this.pbiEdit.Visible = true;
			this.pbiEdit.Tooltip = ((string)(null));
			this.biRemove.CategoryIndex = 1;
			this.biRemove.ID = "biRemove";
			this.biRemove.IsRecentlyUsedItem = true;
			this.biRemove.Text = resources.GetString("biRemove.Text");
			this.biRemove.Tooltip = resources.GetString("biRemove.ToolTip");
			this.biRemove.Visible = true;
			// The Edit items take their icons from the image manager's edit image list, not from
			// menuImages.
			this.biRemove.ImageList = imageManager.GetEditImages();
			this.biRemove.ImageIndex = imageManager.GetEditImageIndex(Helper.EditIcons.Remove);
			// Gives Remove the Del key shortcut. UpdateMappingMenuItems decides whether the item,
			// and so the shortcut, is enabled.
			this.biRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.biRemoveLink.CategoryIndex = 1;
			// Starts disabled and hidden. UpdateMappingMenuItems only ever disables it, although
			// PerformAction still has a case for its ID.
			this.biRemoveLink.Enabled = false;
			this.biRemoveLink.ID = "biRemoveLink";
			this.biRemoveLink.IsRecentlyUsedItem = true;
			this.biRemoveLink.Text = resources.GetString("biRemoveLink.Text");
			this.biRemoveLink.Tooltip = resources.GetString("biRemoveLink.ToolTip");
			this.biRemoveLink.Visible = false;
			this.biRemoveAllSources.CategoryIndex = 1;
			this.biRemoveAllSources.ID = "biRemoveAllSources";
			this.biRemoveAllSources.IsRecentlyUsedItem = true;
			// Text and tooltip are literal strings here, not resource lookups.
			this.biRemoveAllSources.Text = "Remove All Source Fields";
			this.biRemoveAllSources.Tooltip = "Remove all source fields from the current link";
			// Hidden, but UpdateMappingMenuItems still enables it when the selected
			// SimpleMapControl has at least one source.
			this.biRemoveAllSources.Visible = false;
			this.biRemoveSourceCollection.CategoryIndex = 1;
			this.biRemoveSourceCollection.ID = "biRemoveSourceCollection";
			this.biRemoveSourceCollection.IsRecentlyUsedItem = true;
			this.biRemoveSourceCollection.Text = resources.GetString("biRemoveSourceCollection.Text");
			this.biRemoveSourceCollection.Tooltip = resources.GetString("biRemoveSourceCollection.ToolTip");
			this.biRemoveSourceCollection.Visible = true;
			this.biCustomizeCollectionFilter.CategoryIndex = 1;
			this.biCustomizeCollectionFilter.ID = "biCustomizeCollectionFilter";
			this.biCustomizeCollectionFilter.IsRecentlyUsedItem = true;
			this.biCustomizeCollectionFilter.Text = resources.GetString("biCustomizeCollectionFilter.Text");
			this.biCustomizeCollectionFilter.Tooltip = resources.GetString("biCustomizeCollectionFilter.ToolTip");
			this.biCustomizeCollectionFilter.Visible = true;
			this.biCustomizeCollectionFilter.ImageList = imageManager.GetEditImages();
			this.biCustomizeCollectionFilter.ImageIndex = imageManager.GetEditImageIndex(Helper.EditIcons.Filter);
			this.pbiView.CategoryIndex = 0;
			this.pbiView.ID = "pbiView";
			this.pbiView.IsRecentlyUsedItem = true;
			this.pbiView.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biSourceDocument,
				this.biTargetDocument,
				this.biSourceProperties,
				this.biTargetProperties,
				this.biOutput,
				this.pbiSortBy,
				this.biSortAscending});
			this.pbiView.SeparatorIndices.AddRange(new int[] {
				2,
				4,
				5});
			this.pbiView.Text = resources.GetString("pbiView.Text");
			this.pbiView.Tooltip = resources.GetString("pbiView.ToolTip");
			this.pbiView.UsePartialMenus = true;
			this.pbiView.Tooltip = ((string)(null));
			this.biSourceDocument.CategoryIndex = 1;
			// The View items start checked because every panel starts docked. ToggleDockingControl
			// rewrites these check marks each time a panel's visibility is set or changes.
			this.biSourceDocument.Checked = true;
			this.biSourceDocument.ID = "biSourceDocument";
			this.biSourceDocument.IsRecentlyUsedItem = true;
			this.biSourceDocument.Text = resources.GetString("biSourceDocument.Text");
			this.biSourceDocument.Tooltip = resources.GetString("biSourceDocument.ToolTip");
			this.biTargetDocument.CategoryIndex = 1;
			this.biTargetDocument.Checked = true;
			this.biTargetDocument.ID = "biTargetDocument";
			this.biTargetDocument.IsRecentlyUsedItem = true;
			this.biTargetDocument.Text = resources.GetString("biTargetDocument.Text");
			this.biTargetDocument.Tooltip = resources.GetString("biTargetDocument.ToolTip");
			this.biSourceProperties.CategoryIndex = 1;
			this.biSourceProperties.Checked = true;
			this.biSourceProperties.ID = "biSourceProperties";
			this.biSourceProperties.IsRecentlyUsedItem = true;
			this.biSourceProperties.Text = resources.GetString("biSourceProperties.Text");
			this.biSourceProperties.Tooltip = resources.GetString("biSourceProperties.ToolTip");
			this.biTargetProperties.CategoryIndex = 1;
			this.biTargetProperties.Checked = true;
			this.biTargetProperties.ID = "biTargetProperties";
			this.biTargetProperties.IsRecentlyUsedItem = true;
			this.biTargetProperties.Text = resources.GetString("biTargetProperties.Text");
			this.biTargetProperties.Tooltip = resources.GetString("biTargetProperties.ToolTip");
			this.biOutput.CategoryIndex = 1;
			this.biOutput.Checked = true;
			this.biOutput.ID = "biOutput";
			// The Output item uses the same view image list and CompilerOutput icon that the
			// docking manager uses for the output panel.
			this.biOutput.ImageIndex = imageManager.GetViewImageIndex(Helper.ViewIcons.CompilerOutput);
			this.biOutput.ImageList = imageManager.GetViewImages();
			this.biOutput.IsRecentlyUsedItem = true;
			this.biOutput.Text = resources.GetString("biOutput.Text");
			this.biOutput.Tooltip = resources.GetString("biOutput.ToolTip");
			this.pbiSortBy.CategoryIndex = 1;
			this.pbiSortBy.ID = "pbiSortBy";
			this.pbiSortBy.ImageIndex = -1;
			this.pbiSortBy.IsRecentlyUsedItem = true;
			this.pbiSortBy.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biSortByName,
				this.biSortBySourceName,
				this.biSortByTreeStructure,
				this.biSortBySourceTreeStructure});
			this.pbiSortBy.Shortcut = System.Windows.Forms.Shortcut.None;
			this.pbiSortBy.ShortcutText = "";
			this.pbiSortBy.Text = resources.GetString("pbiSortBy.Text");
			this.pbiSortBy.Tooltip = resources.GetString("pbiSortBy.ToolTip");
			this.pbiSortBy.UsePartialMenus = true;
			this.pbiSortBy.Visible = true;
			this.biSortByName.CategoryIndex = 2;
			this.biSortByName.ID = "biSortByName";
			this.biSortByName.Text = resources.GetString("biSortByName.Text");
			this.biSortByName.Tooltip = resources.GetString("biSortByName.Tooltip");
			this.biSortBySourceName.CategoryIndex = 2;
			this.biSortBySourceName.ID = "biSortBySourceName";
			this.biSortBySourceName.Text = resources.GetString("biSortBySourceName.Text");
			this.biSortBySourceName.Tooltip = resources.GetString("biSortBySourceName.Tooltip");
			this.biSortByTreeStructure.CategoryIndex = 2;
			// This ID string is matched exactly by the sort case in PerformAction. The two
			// spellings must change together, or the menu item stops doing anything.
			this.biSortByTreeStructure.ID = "biSortByTreeStrucuture";
			this.biSortByTreeStructure.Text = resources.GetString("biSortByTreeStructure.Text");
			this.biSortByTreeStructure.Tooltip = resources.GetString("biSortByTreeStructure.ToolTip");
			this.biSortBySourceTreeStructure.CategoryIndex = 2;
			this.biSortBySourceTreeStructure.ID = "biSortBySourceTreeStructure";
			this.biSortBySourceTreeStructure.Text = "Source Tree Structure";
			this.biSortBySourceTreeStructure.Tooltip = "Sort by Source Tree Structure";
			this.biSortBySourceTreeStructure.Visible = false;
			this.biSortAscending.CategoryIndex = 2;
			this.biSortAscending.ID = "biSortAscending";
			this.biSortAscending.Text = resources.GetString("biSortAscending.Text");
			this.biSortAscending.Tooltip = resources.GetString("biSortAscending.ToolTip");
			this.biSortAscending.Visible = true;
			// Starts checked. Each click toggles Context.SortAscending and then copies that value
			// back into the check mark.
			this.biSortAscending.Checked = true;
			this.pbiMapping.CategoryIndex = 0;
			this.pbiMapping.ID = "pbiMapping";
			this.pbiMapping.IsRecentlyUsedItem = true;
			this.pbiMapping.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biDefaultMapping,
				this.biCustomCodeMapping,
				this.biCorrelationMapping,
				this.biFunctoidMapping,
				this.biCustomizeMatchCondition,
				this.biPruneCollection});
			this.pbiMapping.SeparatorIndices.AddRange(new int[] {
				4});
			this.pbiMapping.Text = resources.GetString("pbiMapping.Text");
			this.pbiMapping.Tooltip = resources.GetString("pbiMapping.ToolTip");
			this.pbiMapping.UsePartialMenus = true;
			this.pbiMapping.Visible = true;
			this.pbiMapping.Tooltip = ((string)(null));
			this.biDefaultMapping.CategoryIndex = 1;
			// The check mark set here does not last: the constructor's call to
			// UpdateMappingMenuItems clears every mapping check until a mapped control is
			// selected.
			this.biDefaultMapping.Checked = true;
			this.biDefaultMapping.ID = "biDefaultMapping";
			this.biDefaultMapping.IsRecentlyUsedItem = true;
			this.biDefaultMapping.Text = resources.GetString("biDefaultMapping.Text");
			this.biDefaultMapping.Tooltip = resources.GetString("biDefaultMapping.ToolTip");
			this.biDefaultMapping.Visible = true;
			this.biDefaultMapping.ImageList = imageManager.GetMappingImages();
			this.biDefaultMapping.ImageIndex = imageManager.GetMappingImageIndex(Helper.MappingIcons.Default);
			this.biCustomCodeMapping.CategoryIndex = 1;
			this.biCustomCodeMapping.Checked = false;
			this.biCustomCodeMapping.ID = "biCustomCodeMapping";
			this.biCustomCodeMapping.IsRecentlyUsedItem = true;
			this.biCustomCodeMapping.Text = resources.GetString("biCustomCodeMapping.Text");
			this.biCustomCodeMapping.Tooltip = resources.GetString("biCustomCodeMapping.ToolTip");
			this.biCustomCodeMapping.Visible = true;
			this.biCustomCodeMapping.ImageList = imageManager.GetMappingImages();
			this.biCustomCodeMapping.ImageIndex = imageManager.GetMappingImageIndex(Helper.MappingIcons.CustomCode);
			this.biCorrelationMapping.CategoryIndex = 1;
			this.biCorrelationMapping.Checked = false;
			this.biCorrelationMapping.ID = "biCorrelationMapping";
			this.biCorrelationMapping.IsRecentlyUsedItem = true;
			this.biCorrelationMapping.Text = resources.GetString("biCorrelationMapping.Text");
			this.biCorrelationMapping.Tooltip = resources.GetString("biCorrelationMapping.ToolTip");
			this.biCorrelationMapping.Visible = true;
			this.biCorrelationMapping.ImageList = imageManager.GetMappingImages();
			this.biCorrelationMapping.ImageIndex = imageManager.GetMappingImageIndex(Helper.MappingIcons.Correlation);
			this.biFunctoidMapping.CategoryIndex = 1;
			this.biFunctoidMapping.Checked = false;
			this.biFunctoidMapping.ID = "biFunctoidMapping";
			this.biFunctoidMapping.IsRecentlyUsedItem = true;
			// The resource keys for this item use the "biFunctoidExpression" prefix, not the
			// item's own ID.
			this.biFunctoidMapping.Text = resources.GetString("biFunctoidExpression.Text");
			this.biFunctoidMapping.Tooltip = resources.GetString("biFunctoidExpression.ToolTip");
			this.biFunctoidMapping.Visible = true;
			this.biFunctoidMapping.ImageList = imageManager.GetMappingImages();
			this.biFunctoidMapping.ImageIndex = imageManager.GetMappingImageIndex(Helper.MappingIcons.Functoid);
			this.biCustomizeMatchCondition.CategoryIndex = 1;
			this.biCustomizeMatchCondition.Checked = false;
			this.biCustomizeMatchCondition.ID = "biCustomizeMatchCondition";
			this.biCustomizeMatchCondition.IsRecentlyUsedItem = true;
			this.biCustomizeMatchCondition.Text = resources.GetString("biCustomizeMatchCondition.Text");
			this.biCustomizeMatchCondition.Tooltip = resources.GetString("biCustomizeMatchCondition.ToolTip");
			this.biCustomizeMatchCondition.Visible = true;
			this.biPruneCollection.CategoryIndex = 1;
			// The menu check is what PerformAction flips and copies into context.PruneCollection.
			// OpenTransformation overwrites the check from the loaded context.
			this.biPruneCollection.Checked = true;
			this.biPruneCollection.ID = "biPruneCollection";
			this.biPruneCollection.IsRecentlyUsedItem = true;
			this.biPruneCollection.Text = resources.GetString("biPruneCollection.Text");
			this.biPruneCollection.Tooltip = resources.GetString("biPruneCollection.ToolTip");
			this.biPruneCollection.Visible = true;
			this.pbiHelp.CategoryIndex = 0;
			this.pbiHelp.ID = "pbiHelp";
			this.pbiHelp.IsRecentlyUsedItem = true;
			this.pbiHelp.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biHelpTopic});
			this.pbiHelp.SeparatorIndices.AddRange(new int[] {
				3});
			this.pbiHelp.Text = resources.GetString("pbiHelp.Text");
			this.pbiHelp.Tooltip = resources.GetString("pbiHelp.ToolTip");
			this.pbiHelp.UsePartialMenus = true;
			this.pbiHelp.Visible = true;
			this.pbiHelp.Tooltip = ((string)(null));
			this.biHelpTopic.CategoryIndex = 1;
			this.biHelpTopic.ID = "biHelpTopic";
			this.biHelpTopic.IsRecentlyUsedItem = true;
			this.biHelpTopic.Text = resources.GetString("biHelpTopic.Text");
			this.biHelpTopic.Tooltip = resources.GetString("biHelpTopic.ToolTip");
			this.biHelpTopic.Visible = true;
			// The toolbars reuse the same BarItem objects as the menus, so one Enabled or Checked
			// change shows in both places.
			this.fileBar.BarName = resources.GetString("fileToolBar.BarName");
			this.fileBar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biSave,
				this.biBuildTransformation});
			this.fileBar.Manager = this.mainFrameBarManager;
			this.fileBar.AllowCustomizing = false;
			this.fileBar.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.FloatingWithoutGrip | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical)));
			this.menuImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.menuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("menuImages.ImageSize")));
			this.menuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("menuImages.ImageStream")));
			this.menuImages.TransparentColor = System.Drawing.Color.Transparent;
			this.editBar.BarName = resources.GetString("editToolBar.BarName");
			this.editBar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biRemove,
				this.biCustomizeCollectionFilter});
			this.editBar.Manager = this.mainFrameBarManager;
			this.editBar.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.FloatingWithoutGrip | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical)));
			this.mappingBar.BarName = resources.GetString("mappingToolBar.BarName");
			this.mappingBar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
				this.biDefaultMapping,
				this.biCustomCodeMapping,
				this.biCorrelationMapping,
				this.biFunctoidMapping});
			this.mappingBar.Manager = this.mainFrameBarManager;
			this.mappingBar.BarStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.FloatingWithoutGrip | Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.RotateWhenVertical)));
			// Panels cannot be closed from their captions; they are shown and hidden only through
			// the View menu and auto-hide.
			this.dockingManager1.CloseEnabled = false;
			this.dockingManager1.DockTabFont = null;
			this.dockingManager1.HostControl = this;
			this.dockingManager1.HostFormClientBorder = false;
			// Dock icons come from the image manager's view images, the same list biOutput uses.
			this.dockingManager1.ImageList = imageManager.GetViewImages();
			// Dock layout is not persisted, so every session starts from the arrangement built
			// below.
			this.dockingManager1.PersistState = false;
			this.dockingManager1.SetDockLabel(this.outputPanel, resources.GetString("outputPanel.DockLabel"));
			this.dockingManager1.SetDockIcon(this.outputPanel, imageManager.GetViewImageIndex(Helper.ViewIcons.CompilerOutput));
			// The output panel starts auto-hidden. BuildTransformation calls ActivateControl on it
			// so compiler errors come into view.
			this.dockingManager1.SetAutoHideOnLoad(this.outputPanel, true);
			// Visibility changes made through the docking UI come back to ToggleDockingControl,
			// which keeps the View menu checks accurate.
			this.dockingManager1.DockVisibilityChanged += new Syncfusion.Windows.Forms.Tools.DockVisibilityChangedEventHandler(this.dockingManager1_DockVisibilityChanged);
			this.dockImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("dockImages.ImageSize")));
			this.dockImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("dockImages.ImageStream")));
			this.dockImages.TransparentColor = System.Drawing.Color.Transparent;
			this.sourceDocumentPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.sourceDocumentPanel.Controls.Add(this.leftTree);
			this.sourceDocumentPanel.Name = "sourceDocumentPanel";
			this.sourceDocumentPanel.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.sourceDocumentPanel.Size = new System.Drawing.Size(186, 241);
			// The source tree panel docks on the left edge of the form, 170 pixels wide.
			this.dockingManager1.DockControl(this.sourceDocumentPanel, this.dockingManager1.HostForm, Syncfusion.Windows.Forms.Tools.DockingStyle.Left, 170);
			this.leftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftTree.ForSource = true;
			this.leftTree.DocumentType = null;
			this.leftTree.Name = "leftTree";
			this.leftTree.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.targetDocumentPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.targetDocumentPanel.Controls.Add(this.rightTree);
			this.targetDocumentPanel.Name = "sourceDocumentPanel";
			this.targetDocumentPanel.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.targetDocumentPanel.Size = new System.Drawing.Size(186, 241);
			this.targetDocumentPanel.Controls.Add(this.rightTree);
			// The target tree panel docks on the right edge of the form, also 170 pixels.
			this.dockingManager1.DockControl(this.targetDocumentPanel, this.dockingManager1.HostForm, Syncfusion.Windows.Forms.Tools.DockingStyle.Right, 170);
			this.rightTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightTree.ForSource = false;
			this.rightTree.DocumentType = null;
			this.rightTree.Name = "rightTree";
			this.rightTree.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.sourcePropertyPanel.Name = "sourcePropertyPanel";
			this.sourcePropertyPanel.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.sourcePropertyPanel.Controls.Add(this.leftProperties);
			// Each property panel is docked below its tree panel, 95 pixels high, not against the
			// form. Moving a tree panel therefore carries its property panel with it.
			this.dockingManager1.DockControl(this.sourcePropertyPanel, this.sourceDocumentPanel, Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom, 95);
			this.leftProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftProperties.Name = "leftProperties";
			this.targetPropertyPanel.Name = "targetPropertyPanel";
			this.targetPropertyPanel.Controls.Add(this.rightProperties);
			this.dockingManager1.DockControl(this.targetPropertyPanel, this.targetDocumentPanel, Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom, 95);
			this.rightProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightProperties.Name = "rightProperties";
			this.dockingManager1.SetEnableDocking(this.outputPanel, true);
			// The output panel docks along the bottom of the form, 170 pixels high.
			this.dockingManager1.DockControl(this.outputPanel, this.dockingManager1.HostForm, Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom, 170);
			this.dockingManager1.SetDockIcon(this.outputPanel, imageManager.GetViewImageIndex(Helper.ViewIcons.CompilerOutput));
			this.dockingManager1.SetAutoHideMode(this.outputPanel, true);
			this.dockingManager1.SetDockLabel(this.outputPanel, resources.GetString("outputPanel.DockLabel"));
			this.compilerOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.outputPanel.Controls.Add(this.compilerOutput);
			this.AccessibleDescription = "";
			this.AccessibleName = "";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.AutoScroll = false;
			this.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.BackgroundImage = null;
			this.ClientSize = new System.Drawing.Size(916, 706);
			this.Enabled = true;
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			// Must be true before InitializeDesigner makes the diagram form an MDI child.
			this.IsMdiContainer = true;
			this.Name = "DesignerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = resources.GetString("$this.Text");
			// Attaching the tabbed MDI manager shows MDI children as tabs. InitializeDesigner
			// later walks its TabGroupHosts to set the tab font.
			this.mdiManager.AttachToMdiContainer(this);
			this.mdiManager.ThemesEnabled = false;
			this.mdiManager.AllowTabGroupCustomizing = false;
			this.mdiManager.ContextMenuItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			((System.ComponentModel.ISupportInitialize)(this.mainFrameBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockingManager1)).EndInit();
			// Resumed with false, so no layout pass is forced here; the form lays out when it is
			// shown.
			this.sourceDocumentPanel.ResumeLayout(false);
			this.targetDocumentPanel.ResumeLayout(false);
			this.sourcePropertyPanel.ResumeLayout(false);
			this.targetPropertyPanel.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Forwards every bar item click to PerformAction.
		/// </summary>
		private void mainFrameBarManager_ItemClicked(object sender, Syncfusion.Windows.Forms.Tools.XPMenus.BarItemClickedEventArgs args)
		{
			PerformAction(args);
		}

		/// <summary>
		/// Dispatches a click by the item's ID string; an ID with no matching case does nothing.
		/// Most mapping and edit cases cast the current selection without checking its type. They
		/// depend on UpdateMappingMenuItems having enabled the item only when a matching control or
		/// item is selected.
		/// </summary>
		private void PerformAction(Syncfusion.Windows.Forms.Tools.XPMenus.BarItemClickedEventArgs args)
		{
			switch (args.ClickedBarItem.ID)
			{
				// The check mark still shows the current visibility when the click arrives, so its
				// negation is the requested state. For example, a visible source panel has Checked
				// true, so it is hidden and then unchecked.
				case "biSourceDocument": ToggleDockingControl(sourceDocumentPanel, !args.ClickedBarItem.Checked); break;
				case "biTargetDocument": ToggleDockingControl(targetDocumentPanel, !args.ClickedBarItem.Checked); break;
				case "biSourceProperties": ToggleDockingControl(sourcePropertyPanel, !args.ClickedBarItem.Checked); break;
				case "biTargetProperties": ToggleDockingControl(targetPropertyPanel, !args.ClickedBarItem.Checked); break;
				case "biOutput": ToggleDockingControl( outputPanel, !args.ClickedBarItem.Checked ); break;
				// Flips the context's sort direction and mirrors the new value in the check mark.
				case "biSortAscending": Context.SortAscending = !Context.SortAscending; biSortAscending.Checked = Context.SortAscending; break;
				case "biSortByName": Context.ComponentSortType = ComponentSortType.ByTargetCaption; break;
				case "biSortBySourceName": Context.ComponentSortType = ComponentSortType.ByFirstSourceCaption; break;
				case "biSortByTreeStrucuture": Context.ComponentSortType = ComponentSortType.ByTreeStructure; break;
				case "biOpenFrom": OpenFrom(); break;
				case "biSave": Save(); break;
				case "biSaveAs": SaveAs(); break;
				// Asks for confirmation first, with No as the default button, and builds only on
				// Yes. The bool result is ignored here; errors appear in the output panel.
				case "biBuildTransformation": if (System.Windows.Forms.MessageBox.Show(resources.GetString("Message_SaveTransformationBeforeCompiling"), resources.GetString("Message_SaveTransformationBeforeCompiling_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes) BuildTransformation(); break;
				// Close raises Closing, so Exit still decides whether the form actually closes.
				case "biExit": Close(); break;
				case "biCustomReferences": CustomReferencesForm.EditCustomReferences( context ); break;
				// Each mapping type case switches the diagram's selected SimpleMapControl to that
				// mapping and then refreshes the menus so only the new type is checked.
				// UpdateMenuItemsForSimpleMapControl enables these items only when a
				// SimpleMapControl is selected, as the context's selected item or as the diagram's
				// selected component.
				case "biDefaultMapping": ((SimpleMapControl)Context.ForwardDiagram.SelectedComponent).UseDefaultTransformation(true); UpdateMappingMenuItems(); break;
				case "biCustomCodeMapping": ((SimpleMapControl)Context.ForwardDiagram.SelectedComponent).UseCustomCode(true); UpdateMappingMenuItems(); break;
				case "biCorrelationMapping": ((SimpleMapControl)Context.ForwardDiagram.SelectedComponent).UseCorrelation(true); UpdateMappingMenuItems(); break;
				case "biFunctoidMapping": ((SimpleMapControl)Context.ForwardDiagram.SelectedComponent).UseFunctoid(true); UpdateMappingMenuItems(); break;
				// Enabled only through UpdateMenuItemsForCollectionControl, so the diagram's
				// selection is expected to be a CollectionControl here.
				case "biCustomizeMatchCondition": ((CollectionControl)Context.ForwardDiagram.SelectedComponent).CustomizeMatchCondition(); UpdateMappingMenuItems(); break;
				// The menu check holds the state; the context receives the new value after each
				// toggle.
				case "biPruneCollection": biPruneCollection.Checked = !biPruneCollection.Checked; context.PruneCollection = biPruneCollection.Checked; break;
				case "biSelectFunctoid": break;
				// Menus are refreshed afterwards because the removed item may have been the
				// selection they reflected.
				case "biRemove": RemoveSelectedItem(); UpdateMappingMenuItems(); break;
				case "biRemoveLink": ((SimpleMapControl)context.ForwardDiagram.SelectedComponent).Remove(true); break;
				// This item is enabled only for a SimpleMapControlItem whose property has a
				// CollectionDepth above zero.
				case "biCustomizeCollectionFilter": ((SimpleMapControlItem)context.SelectedItem).PerformDefineFilter(); break;
				case "biEditConstantValue": ((SimpleMapControlItem)context.SelectedItem).CustomizeConstantsValue(); break;
				// Enabled only when the selected CollectionControl has a non-null
				// SourceCollection.
				case "biRemoveSourceCollection": ((CollectionControl)context.ForwardDiagram.SelectedComponent).RemoveSourceCollection(); break;
				case "biHelpTopic": ShowHelp(); break;
			}
		}

		/// <summary>
		/// Runs when a panel's visibility changes through the docking UI. The visibility already
		/// equals the value passed, so ToggleDockingControl skips SetDockVisibility and only
		/// updates the check mark, which prevents an event loop.
		/// </summary>
		private void dockingManager1_DockVisibilityChanged(object sender, Syncfusion.Windows.Forms.Tools.DockVisibilityChangedEventArgs arg)
		{
			ToggleDockingControl(arg.Control, dockingManager1.GetDockVisibility(arg.Control));
		}

		private void MappingDiagram_SelectedComponentUpdated(object sender, EventArgs e)
		{
			UpdateMappingMenuItems();
		}

		private void context_SelectedItemChanged(object sender, EventArgs e)
		{
			UpdateMappingMenuItems();
		}

		/// <summary>
		/// Opens XML that arrived through the TransformationXml setter before the form was visible,
		/// once the form and its diagram can lay out.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (loadTransformation)
			{
				OpenTransformation(transformationXml);
			}
		}

		/// <summary>
		/// F1 and other help requests open the help file. Marking the event handled stops it from
		/// being passed on to parent controls.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			ShowHelp();
			hevent.Handled = true;
		}

		/// <summary>
		/// Exit returns true when the form should stay open, which is exactly what e.Cancel
		/// expects.
		/// </summary>
		private void DesignerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = Exit();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Saves only in memory. The current diagram is serialized into transformationXml and
		/// nothing is written to disk. This snapshot is both the build input and the HasChanged
		/// baseline.
		/// </summary>
		private void Save()
		{
			Serializer serializer = new Serializer(context);
			transformationXml = serializer.SaveTransformation();
		}

		/// <summary>
		/// Opens the help file resolved in the constructor at the topic named by the HelpIndex
		/// resource.
		/// </summary>
		private void ShowHelp()
		{
			Help.ShowHelp(this, helpFile, resources.GetString("HelpIndex"));
		}

		/// <summary>
		/// Writes the current mapping to a user-chosen XML file and also adopts it as the in-memory
		/// snapshot, so HasChanged reports false right after a successful Save As. If the dialog is
		/// cancelled, nothing is serialized.
		/// </summary>
		private void SaveAs()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// The filter string follows the "description|pattern" format, restricting the dialog
			// to *.xml files.
			dlg.Filter = resources.GetString("saveFileDialog.FilterText") + @"|*.xml";
			dlg.Title = resources.GetString("saveFileDialog.FilterText");

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Serializer serializer = new Serializer(context);
				XmlDocument xmlDoc = serializer.SaveTransformation();
				xmlDoc.Save(dlg.FileName);
				transformationXml = xmlDoc;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Loads a mapping from a user-chosen XML file. An empty file name from the dialog counts
		/// as a cancel, so no load is attempted.
		/// </summary>
		private void OpenFrom()
		{
			string filePath = null;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = resources.GetString("openFileDialog.Title");
			dlg.Filter = resources.GetString("openFileDialog.FilterText") + @"|*.xml";
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				filePath = dlg.FileName;
				if (filePath == string.Empty)
				{
					filePath = null;
				}
			}
			dlg.Dispose();

			if (filePath != null)
			{
				// The catch covers failures in XmlDocument.Load, such as a missing or non-XML
				// file, and in the diagram call after loading. OpenTransformation handles and
				// reports its own deserialization errors.
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(filePath);
					OpenTransformation(xmlDoc);
					// Called on the diagram once loading has finished.
					Context.ForwardDiagram.Diagram.FlushSelect();
				}
				catch (Exception)
				{
					System.Windows.Forms.MessageBox.Show(resources.GetString("Message_ErrorLoadingTransformation"), resources.GetString("Message_ErrorLoadingTransformation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Compiles the current mapping and reports whether an assembly came out. The steps must
		/// stay in this order. Save refreshes transformationXml from the diagram, the reader turns
		/// that snapshot into a TransformationModel using both property models, and the compiler
		/// takes the model, both document types, the language, the raw XML and the referenced
		/// assemblies. Errors go to the output panel, which is brought forward first.
		/// </summary>
		private bool BuildTransformation()
		{
			Serializer serializer = new Serializer(context);
			CompilerResults compilerResults;

			TransformationReader reader = new TransformationReader(Context.LeftPropertyModel, Context.RightPropertyModel, Context.Collaboration);

			dockingManager1.ActivateControl( outputPanel );

			// Without this Save the model would be read from an older snapshot, and the build
			// would miss edits made since the last save.
			Save();

			TransformationModel model = reader.ReadTransformation(transformationXml);

			compilerResults = TransformationCompiler.CompileTransformation( Context.LeftTree.DocumentType, Context.RightTree.DocumentType,
				model, Context.TransformationLanguage, true, string.Empty, transformationXml, context.ReferencedAssemblies );

			// The error list is refilled on every build, so it shows only the latest compile.
			compilerOutput.FillListBox(compilerResults.Errors, false);

			// Reading CompiledAssembly can throw when compilation produced no assembly; that case
			// is stored as null.
			try
			{
				outputAssembly = compilerResults.CompiledAssembly;
			}
			catch (Exception)
			{
				outputAssembly = null;
			}

			// The return value means an assembly exists, not that the error list is empty.
			return (outputAssembly != null);
		}

		/// <summary>
		/// Decides the outcome of closing. It returns true to keep the form open; otherwise it sets
		/// DialogResult for the caller and returns false. When there are changes, Yes builds, No
		/// closes with Cancel, and Cancel stays open. Without changes it still builds, so
		/// OutputAssembly matches the saved mapping.
		/// </summary>
		private bool Exit()
		{
            if (HasChanged())
            {
                DialogResult result = MessageBox.Show(resources.GetString("Message_SaveTransformationBeforeExit"), resources.GetString("Message_SaveTransformationBeforeExit_Title"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    // A failed build offers to keep the invalid transformation. Yes closes with OK
                    // and a null OutputAssembly; No, the default button, keeps the form open.
                    if (!BuildTransformation())
                    {
                        DialogResult result1 = MessageBox.Show(resources.GetString("Message_SaveInvalidTransformation"),
                            resources.GetString("Message_SaveInvalidTransformation_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                        if (result1 == DialogResult.Yes)
                        {
                            DialogResult = DialogResult.OK;
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    DialogResult = DialogResult.OK;
                    return false;
                }

                if (result == DialogResult.No)
                {
                    // Closing without saving reports Cancel. transformationXml still holds the
                    // last saved snapshot, so the caller does not get the unsaved edits.
                    DialogResult = DialogResult.Cancel;
                    return false;
                }

                if (result == DialogResult.Cancel)
                {
                    return true;
                }
            }
            else
            {
                // Even with no changes, the mapping is rebuilt before closing, and a failed build
                // gets the same prompt as in the changed path.
                if (!BuildTransformation())
                {
                    DialogResult result1 = MessageBox.Show(resources.GetString("Message_SaveInvalidTransformation"),
                        resources.GetString("Message_SaveInvalidTransformation_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                    if (result1 == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.OK;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                DialogResult = DialogResult.OK;
                return false;
            }

            DialogResult = DialogResult.OK;
            return false;
		}

		/// <summary>
		/// Clears the diagram and mapping state held by the shared context.
		/// </summary>
		private void Clear()
		{
			context.Clear();
		}

		/// <summary>
		/// Serializes the current mapping and compares its OuterXml text with the snapshot; a null
		/// snapshot always counts as changed. For example, right after construction both strings
		/// are the empty mapping's XML, so the result is false until a link is added. Any text
		/// difference counts, even one that does not change the mapping's meaning.
		/// </summary>
		private bool HasChanged()
		{
			XmlDocument xmlDoc;
			Serializer serializer = new Serializer( context );
			xmlDoc = serializer.SaveTransformation();

			return transformationXml == null || transformationXml.OuterXml != xmlDoc.OuterXml;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Reads or overrides the source tree panel's caption, which InitializeDesigner first sets
		/// from the root name.
		/// </summary>
		public string SourceDocumentLabel
		{
			get { return dockingManager1.GetDockLabel(sourceDocumentPanel); }
			set { dockingManager1.SetDockLabel(sourceDocumentPanel, value); }
		}

		/// <summary>
		/// Reads or overrides the target tree panel's caption.
		/// </summary>
		public string TargetDocumentLabel
		{
			get { return dockingManager1.GetDockLabel(targetDocumentPanel); }
			set { dockingManager1.SetDockLabel(targetDocumentPanel, value); }
		}

		/// <summary>
		/// Reads or overrides the source property panel's caption.
		/// </summary>
		public string SourcePropertiesLabel
		{
			get { return dockingManager1.GetDockLabel(sourcePropertyPanel); }
			set { dockingManager1.SetDockLabel(sourcePropertyPanel, value); }
		}

		/// <summary>
		/// Reads or overrides the target property panel's caption.
		/// </summary>
		public string TargetPropertiesLabel
		{
			get { return dockingManager1.GetDockLabel(targetPropertyPanel); }
			set { dockingManager1.SetDockLabel(targetPropertyPanel, value); }
		}

		/// <summary>
		/// Getter returns the last saved snapshot. Setting a non-null document loads it at once if
		/// the form is visible, or defers the load to OnLoad. Loading clears the diagram and
		/// re-saves, so the stored snapshot becomes the serializer's own output, not the exact
		/// document passed in. Setting null only clears the snapshot, which makes HasChanged report
		/// true.
		/// </summary>
		public XmlDocument TransformationXml
		{
			get { return transformationXml; }
			set 
			{ 
				transformationXml = value; 
				if ( value != null ) 
				{ 
					if( Visible )
					{
						OpenTransformation( transformationXml );
					}
					else
					{
						loadTransformation = true;
					}
				} 
			}
		}

		/// <summary>
		/// Null until a BuildTransformation produces an assembly, and null again after a failed
		/// build.
		/// </summary>
		public Assembly OutputAssembly
		{
			get { return outputAssembly; }
		}

		/// <summary>
		/// The shared context created in InitializeDesigner; null before that method runs.
		/// </summary>
		public DesignerControlContext Context
		{
			get { return context; }
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// Sets a docked control's visibility and keeps its View menu check mark in step.
		/// SetDockVisibility is called only when the state actually differs, which breaks the loop
		/// with dockingManager1_DockVisibilityChanged. Controls other than the five known panels
		/// have their visibility set, but no check mark is touched.
		/// </summary>
		private void ToggleDockingControl(System.Windows.Forms.Control ctrl, bool visible )
		{
			if (dockingManager1.GetDockVisibility(ctrl) != visible)
			{
				dockingManager1.SetDockVisibility(ctrl, visible);
			}
			if (ctrl == sourceDocumentPanel)
			{
				mainFrameBarManager.Items.FindItem("biSourceDocument").Checked = visible;
			}
			if (ctrl == targetDocumentPanel)
			{
				mainFrameBarManager.Items.FindItem("biTargetDocument").Checked = visible;
			}
			if (ctrl == sourcePropertyPanel)
			{
				mainFrameBarManager.Items.FindItem("biSourceProperties").Checked = visible;
			}
			if (ctrl == targetPropertyPanel)
			{
				mainFrameBarManager.Items.FindItem("biTargetProperties").Checked = visible;
			}
			if ( ctrl == outputPanel )
			{
				mainFrameBarManager.Items.FindItem( "biOutput" ).Checked = visible;
			}

		}

		/// <summary>
		/// Replaces the current mapping with the one in doc. The diagram is cleared first so loaded
		/// links do not merge with existing ones, and its layout is suspended while the serializer
		/// rebuilds it. On success the prune check is taken from the loaded context and Save
		/// re-serializes, so HasChanged is false immediately afterwards.
		/// </summary>
		private void OpenTransformation(XmlDocument doc)
		{
			Clear();
			Serializer serializer = new Serializer(context);
			bool error = false;
			string errorMsg = string.Empty;

			try
			{
				context.ForwardDiagram.SuspendLayout();

				serializer.LoadTransformation(doc);
				biPruneCollection.Checked = this.context.PruneCollection;
				Save();
			}
			catch (Exception e)
			{
				Clear();
				transformationXml = new XmlDocument();
				error = true;
				errorMsg = e.Message;
			}
			finally
			{
				// Runs on both success and failure: the serializer is finished, a deferred load is
				// marked as consumed, and the diagram resumes layout and repaints.
				serializer.SendFinish();
				loadTransformation = false;

				context.ForwardDiagram.ResumeLayout();
				context.ForwardDiagram.Refresh();
			}

			// Repaints the form and gives it focus after the diagram is rebuilt.
			Invalidate();
			Select();

			if (error)
			{
				System.Windows.Forms.MessageBox.Show(resources.GetString("Message_ErrorLoadingTransformation"), resources.GetString("Message_ErrorLoadingTransformation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// For a selected CollectionControl, Customize Match Condition is always enabled. Remove
		/// Source Collection is enabled only when the control has a SourceCollection.
		/// </summary>
		private void UpdateMenuItemsForCollectionControl(CollectionControl collectionControl)
		{
			biCustomizeMatchCondition.Enabled = true;

			if (collectionControl.SourceCollection != null)
			{
				biRemoveSourceCollection.Enabled = true;
			}
		}

		/// <summary>
		/// For a selected SimpleMapControl, the default, custom code and functoid choices are
		/// always enabled, and correlation only when CanBeCorrelated returns true.
		/// UpdateMappingMenuItems has already cleared every check, so at most the one matching
		/// CurrentTransformationType gets checked; a type outside these four leaves all unchecked.
		/// </summary>
		private void UpdateMenuItemsForSimpleMapControl(SimpleMapControl simpleControl)
		{
			biDefaultMapping.Enabled = true;
			biCustomCodeMapping.Enabled = true;
			biFunctoidMapping.Enabled = true;
			biCorrelationMapping.Enabled = simpleControl.CanBeCorrelated();

			switch (simpleControl.CurrentTransformationType)
			{
				case SimpleMapControlTransformationType.DefaultTransformation:
					biDefaultMapping.Checked = true;
					break;

				case SimpleMapControlTransformationType.CustomCode:
					biCustomCodeMapping.Checked = true;
					break;

				case SimpleMapControlTransformationType.Correlation:
					biCorrelationMapping.Checked = true;
					break;

				case SimpleMapControlTransformationType.Functoid:
					biFunctoidMapping.Checked = true;
					break;
			}
		}

		/// <summary>
		/// For a selected source item, Remove is enabled. The collection filter is enabled only for
		/// properties with a CollectionDepth above zero; a depth of 0 leaves it disabled.
		/// </summary>
		private void UpdateMenuItemsForSimpleMapControlItem(SimpleMapControlItem item)
		{
			biRemove.Enabled = true;

			if (item.Property.CollectionDepth > 0)
			{
				biCustomizeCollectionFilter.Enabled = true;
			}
		}

		/// <summary>
		/// Recomputes the Edit and Mapping item states from scratch. Everything is first disabled
		/// and unchecked, then re-enabled from the context's selected item, and after that, unless
		/// returned early, from the diagram's selected component. Called from the constructor, both
		/// selection events and the mapping actions in PerformAction.
		/// </summary>
		public void UpdateMappingMenuItems()
		{
			biCustomizeCollectionFilter.Enabled = false;
			biRemoveLink.Enabled = false;
			biRemove.Enabled = false;
			biDefaultMapping.Enabled = false;
			biDefaultMapping.Checked = false;
			biCustomCodeMapping.Enabled = false;
			biCustomCodeMapping.Checked = false;
			biCorrelationMapping.Enabled = false;
			biCorrelationMapping.Checked = false;
			biFunctoidMapping.Enabled = false;
			biFunctoidMapping.Checked = false;
			biRemoveSourceCollection.Enabled = false;
			biRemoveAllSources.Enabled = false;
			biCustomizeMatchCondition.Enabled = false;

			// Any selected item can be removed, whatever its type.
			if (context.SelectedItem != null)
			{
				biRemove.Enabled = true;

				// A selected source item enables its own entries and then falls through, so the
				// diagram component that owns it also sets the mapping type items.
				if (context.SelectedItem is SimpleMapControlItem)
				{
					SimpleMapControlItem item = context.SelectedItem as SimpleMapControlItem;
					UpdateMenuItemsForSimpleMapControlItem(item);
				}

				if (context.SelectedItem is CollectionControl)
				{
					CollectionControl collectionControl = (CollectionControl)context.SelectedItem;
					UpdateMenuItemsForCollectionControl(collectionControl);
					// A selected control that is itself a CollectionControl or SimpleMapControl
					// decides the state alone, and the diagram's selected component is not
					// consulted.
					return;
				}
				else if (context.SelectedItem is SimpleMapControl)
				{
					SimpleMapControl simpleControl = (SimpleMapControl)context.SelectedItem;
					// Enabled only when the control has at least one source, although the item
					// itself stays hidden.
					if (simpleControl.SourceCount > 0) { biRemoveAllSources.Enabled = true; }
					UpdateMenuItemsForSimpleMapControl(simpleControl);
					return;
				}
			}

			// Fallback when nothing relevant is in the context: the diagram's selected component
			// decides which mapping items are enabled.
			if (context.ForwardDiagram.SelectedComponent is CollectionControl)
			{
				CollectionControl collectionControl = (CollectionControl)context.ForwardDiagram.SelectedComponent;
				UpdateMenuItemsForCollectionControl(collectionControl);
			}
			else if (context.ForwardDiagram.SelectedComponent is SimpleMapControl)
			{
				UpdateMenuItemsForSimpleMapControl(context.ForwardDiagram.SelectedComponent as SimpleMapControl);
			}
		}

		/// <summary>
		/// Removes the current selection, with the context's selected item taking priority over the
		/// diagram's selected component. A selected source item is removed from the diagram's
		/// selected SimpleMapControl, so that component must be a SimpleMapControl at that moment.
		/// If neither selection is a recognized type, nothing is removed.
		/// </summary>
		private void RemoveSelectedItem()
		{
			if (context.SelectedItem != null)
			{
				if (context.SelectedItem is SimpleMapControlItem)
				{
					((SimpleMapControl)context.ForwardDiagram.SelectedComponent).RemoveSource((SimpleMapControlItem)context.SelectedItem, true);
					return;
				}
				else if (context.SelectedItem is SimpleMapControl)
				{
					((SimpleMapControl)context.SelectedItem).Remove(true);
					return;
				}
				else if (context.SelectedItem is CollectionControl)
				{
					((CollectionControl)context.SelectedItem).Remove(true);
					return;
				}
			}

			if (context.ForwardDiagram.SelectedComponent is SimpleMapControl)
			{
				((SimpleMapControl)context.ForwardDiagram.SelectedComponent).Remove(true);
			}
			else if (context.ForwardDiagram.SelectedComponent is CollectionControl)
			{
				((CollectionControl)context.ForwardDiagram.SelectedComponent).Remove(true);
			}
		}
		#endregion
	}
}
