/*
 * A property-page control shows each configured reportlet's template document as a check-box tree,
 * where the user can check, rename and reorder nodes, and writes the result back into the
 * ReportConfig layouts on apply. The PropertyPage setter must run first, since it takes the page,
 * component and config that every handler uses. Loading, initialising, Refresh and a changed
 * config rebuild the tree through CreateIntegrationTreeView, CreateTreeViewItem, ShowDocument and
 * ShowDocumentAisProperty. Apply walks the tree through SetLayoutTreeview and SetLayout. Both
 * directions share documentNames and uniqueNames, filled while building and read while applying,
 * and typeNames, which holds the names createUniqueType has already issued.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Extension.Report.Resources;

namespace LANSANIA.Server.Extension.Report.UI
{
	/// <summary>
	/// Summary description for ReportLayoutPropertyPage.
	/// </summary>
	[ComVisible(false)]
	public class ReportLayoutPropertyPage : UserControl,
		IPropertyPageContext, IHelpProvider
	{
		/// <summary>
		/// Host page; its Component and Configuration are cast into the next two fields when
		/// PropertyPage is set.
		/// </summary>
		PropertyPage page;
		Report component;
		ReportConfig config;

		#region Windows Form Designer generated code

		#region IHelpProvider Members

		/// <summary>
		/// Resolves the help file relative to the directory of the executing assembly rather than
		/// the working directory.
		/// </summary>
		string IHelpProvider.GetHelpFile
		{
			get 
			{
				return Path.Combine(Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location), @"..\doc\Administrator.chm");
			}
		}

		/// <summary>
		/// The help topic is a resource string, not a path.
		/// </summary>
		string IHelpProvider.GetHelpLink
		{
			get 
			{
				return Res.GetString("HelpFile.Reportlet.PropertyPage");
			}
		}
		#endregion


		#endregion
		private System.Windows.Forms.Label lblReportPropertiesDescription;
		private System.Windows.Forms.Button btnReportPropertyUp;
		private System.Windows.Forms.Button btnReportPropertyDown;
		private System.Windows.Forms.TreeView tvwProperties;
		/// <summary>
		/// Re-entrancy guard for AfterCheck: ChangeSelection sets Checked on child nodes, and each
		/// of those changes raises AfterCheck again.
		/// </summary>
		private bool checkIsWorking;
		/// <summary>
		/// Maps a reportlet's ReportletCaptionLayout to its template document type name, used as
		/// the external root path segment on apply.
		/// </summary>
		private System.Collections.Hashtable documentNames;
		/// <summary>
		/// Maps a reportlet's ReportletCaptionLayout to the root path segment its layout is stored
		/// under.
		/// </summary>
		private System.Collections.Hashtable uniqueNames;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Node under the mouse at the last MouseDown, the one put into label editing.
		/// </summary>
		private System.Windows.Forms.TreeNode mySelectedNode;
		/// <summary>
		/// Names already given out as unique type names; createUniqueType tests against it but
		/// never adds to it, so callers must add the returned name.
		/// </summary>
		private System.Collections.ArrayList typeNames;

		#region Properties

		/// <summary>
		/// Gets or sets the property page.
		/// </summary>
		public PropertyPage PropertyPage
		{
			get { return page; }
			set 
			{
				page = value;

				// Both casts throw if the page holds a different component or configuration type.
				component = (Report)page.Component;
				config = (ReportConfig)page.Configuration;

				page.OnApplyEvent += new EventHandler(OnApply);
				page.OnValidateEvent += new EventHandler(OnValidate);
				page.OnPageChangedEvent += new EventHandler(OnPageChanged);
				page.OnInitializeFormEvent += new EventHandler(OnInitForm);
				// The page starts with Apply enabled, so an unchanged tree can still be written
				// back.
				page.ApplyActivated = true;
			}
		}
		#endregion

		public ReportLayoutPropertyPage()
		{
			InitializeComponent();
			
			checkIsWorking = false;
			documentNames = new Hashtable();
			uniqueNames = new Hashtable();
			typeNames = new ArrayList();
		}

		#region IPropertyPageContext Members

		/// <summary>
		/// Builds the tree when the page asks the form to initialise; the Load handler builds it as
		/// well.
		/// </summary>
		void OnInitForm(object sender, EventArgs e)
		{
			CreateIntegrationTreeView();
		}

		/// <summary>
		/// Apply is the only point where tree edits (checks, captions, order) reach the config.
		/// </summary>
		void OnApply(object sender, EventArgs e)
		{
			SetLayoutTreeview();
		}

		void OnValidate(object sender, EventArgs e)
		{
		}

		void OnPageChanged(object sender, EventArgs e)
		{
			page.ApplyActivated = true;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every visual setting is read from the resource manager under the control's name, so
		/// layout and text are localised there; only CheckBoxes, LabelEdit and HideSelection are
		/// fixed in code.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportLayoutPropertyPage));
			this.lblReportPropertiesDescription = new System.Windows.Forms.Label();
			this.btnReportPropertyUp = new System.Windows.Forms.Button();
			this.btnReportPropertyDown = new System.Windows.Forms.Button();
			this.tvwProperties = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// lblReportPropertiesDescription
			// 
			this.lblReportPropertiesDescription.AccessibleDescription = resources.GetString("lblReportPropertiesDescription.AccessibleDescription");
			this.lblReportPropertiesDescription.AccessibleName = resources.GetString("lblReportPropertiesDescription.AccessibleName");
			this.lblReportPropertiesDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportPropertiesDescription.Anchor")));
			this.lblReportPropertiesDescription.AutoSize = ((bool)(resources.GetObject("lblReportPropertiesDescription.AutoSize")));
			this.lblReportPropertiesDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportPropertiesDescription.Dock")));
			this.lblReportPropertiesDescription.Enabled = ((bool)(resources.GetObject("lblReportPropertiesDescription.Enabled")));
			this.lblReportPropertiesDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblReportPropertiesDescription.Font")));
			this.lblReportPropertiesDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblReportPropertiesDescription.Image")));
			this.lblReportPropertiesDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportPropertiesDescription.ImageAlign")));
			this.lblReportPropertiesDescription.ImageIndex = ((int)(resources.GetObject("lblReportPropertiesDescription.ImageIndex")));
			this.lblReportPropertiesDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportPropertiesDescription.ImeMode")));
			this.lblReportPropertiesDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblReportPropertiesDescription.Location")));
			this.lblReportPropertiesDescription.Name = "lblReportPropertiesDescription";
			this.lblReportPropertiesDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportPropertiesDescription.RightToLeft")));
			this.lblReportPropertiesDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblReportPropertiesDescription.Size")));
			this.lblReportPropertiesDescription.TabIndex = ((int)(resources.GetObject("lblReportPropertiesDescription.TabIndex")));
			this.lblReportPropertiesDescription.Text = resources.GetString("lblReportPropertiesDescription.Text");
			this.lblReportPropertiesDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportPropertiesDescription.TextAlign")));
			this.lblReportPropertiesDescription.Visible = ((bool)(resources.GetObject("lblReportPropertiesDescription.Visible")));
			// 
			// btnReportPropertyUp
			// 
			this.btnReportPropertyUp.AccessibleDescription = resources.GetString("btnReportPropertyUp.AccessibleDescription");
			this.btnReportPropertyUp.AccessibleName = resources.GetString("btnReportPropertyUp.AccessibleName");
			this.btnReportPropertyUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportPropertyUp.Anchor")));
			this.btnReportPropertyUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportPropertyUp.BackgroundImage")));
			this.btnReportPropertyUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportPropertyUp.Dock")));
			this.btnReportPropertyUp.Enabled = ((bool)(resources.GetObject("btnReportPropertyUp.Enabled")));
			this.btnReportPropertyUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportPropertyUp.FlatStyle")));
			this.btnReportPropertyUp.Font = ((System.Drawing.Font)(resources.GetObject("btnReportPropertyUp.Font")));
			this.btnReportPropertyUp.Image = ((System.Drawing.Image)(resources.GetObject("btnReportPropertyUp.Image")));
			this.btnReportPropertyUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportPropertyUp.ImageAlign")));
			this.btnReportPropertyUp.ImageIndex = ((int)(resources.GetObject("btnReportPropertyUp.ImageIndex")));
			this.btnReportPropertyUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportPropertyUp.ImeMode")));
			this.btnReportPropertyUp.Location = ((System.Drawing.Point)(resources.GetObject("btnReportPropertyUp.Location")));
			this.btnReportPropertyUp.Name = "btnReportPropertyUp";
			this.btnReportPropertyUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportPropertyUp.RightToLeft")));
			this.btnReportPropertyUp.Size = ((System.Drawing.Size)(resources.GetObject("btnReportPropertyUp.Size")));
			this.btnReportPropertyUp.TabIndex = ((int)(resources.GetObject("btnReportPropertyUp.TabIndex")));
			this.btnReportPropertyUp.Text = resources.GetString("btnReportPropertyUp.Text");
			this.btnReportPropertyUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportPropertyUp.TextAlign")));
			this.btnReportPropertyUp.Visible = ((bool)(resources.GetObject("btnReportPropertyUp.Visible")));
			this.btnReportPropertyUp.Click += new System.EventHandler(this.btnReportPropertyUp_Click);
			// 
			// btnReportPropertyDown
			// 
			this.btnReportPropertyDown.AccessibleDescription = resources.GetString("btnReportPropertyDown.AccessibleDescription");
			this.btnReportPropertyDown.AccessibleName = resources.GetString("btnReportPropertyDown.AccessibleName");
			this.btnReportPropertyDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportPropertyDown.Anchor")));
			this.btnReportPropertyDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportPropertyDown.BackgroundImage")));
			this.btnReportPropertyDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportPropertyDown.Dock")));
			this.btnReportPropertyDown.Enabled = ((bool)(resources.GetObject("btnReportPropertyDown.Enabled")));
			this.btnReportPropertyDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportPropertyDown.FlatStyle")));
			this.btnReportPropertyDown.Font = ((System.Drawing.Font)(resources.GetObject("btnReportPropertyDown.Font")));
			this.btnReportPropertyDown.Image = ((System.Drawing.Image)(resources.GetObject("btnReportPropertyDown.Image")));
			this.btnReportPropertyDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportPropertyDown.ImageAlign")));
			this.btnReportPropertyDown.ImageIndex = ((int)(resources.GetObject("btnReportPropertyDown.ImageIndex")));
			this.btnReportPropertyDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportPropertyDown.ImeMode")));
			this.btnReportPropertyDown.Location = ((System.Drawing.Point)(resources.GetObject("btnReportPropertyDown.Location")));
			this.btnReportPropertyDown.Name = "btnReportPropertyDown";
			this.btnReportPropertyDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportPropertyDown.RightToLeft")));
			this.btnReportPropertyDown.Size = ((System.Drawing.Size)(resources.GetObject("btnReportPropertyDown.Size")));
			this.btnReportPropertyDown.TabIndex = ((int)(resources.GetObject("btnReportPropertyDown.TabIndex")));
			this.btnReportPropertyDown.Text = resources.GetString("btnReportPropertyDown.Text");
			this.btnReportPropertyDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportPropertyDown.TextAlign")));
			this.btnReportPropertyDown.Visible = ((bool)(resources.GetObject("btnReportPropertyDown.Visible")));
			this.btnReportPropertyDown.Click += new System.EventHandler(this.btnReportPropertyDown_Click);
			// 
			// tvwProperties
			// 
			this.tvwProperties.AccessibleDescription = resources.GetString("tvwProperties.AccessibleDescription");
			this.tvwProperties.AccessibleName = resources.GetString("tvwProperties.AccessibleName");
			this.tvwProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvwProperties.Anchor")));
			this.tvwProperties.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvwProperties.BackgroundImage")));
			this.tvwProperties.CheckBoxes = true;
			this.tvwProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvwProperties.Dock")));
			this.tvwProperties.Enabled = ((bool)(resources.GetObject("tvwProperties.Enabled")));
			this.tvwProperties.Font = ((System.Drawing.Font)(resources.GetObject("tvwProperties.Font")));
			this.tvwProperties.HideSelection = false;
			this.tvwProperties.ImageIndex = ((int)(resources.GetObject("tvwProperties.ImageIndex")));
			this.tvwProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvwProperties.ImeMode")));
			this.tvwProperties.Indent = ((int)(resources.GetObject("tvwProperties.Indent")));
			this.tvwProperties.ItemHeight = ((int)(resources.GetObject("tvwProperties.ItemHeight")));
			this.tvwProperties.LabelEdit = true;
			this.tvwProperties.Location = ((System.Drawing.Point)(resources.GetObject("tvwProperties.Location")));
			this.tvwProperties.Name = "tvwProperties";
			this.tvwProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvwProperties.RightToLeft")));
			this.tvwProperties.SelectedImageIndex = ((int)(resources.GetObject("tvwProperties.SelectedImageIndex")));
			this.tvwProperties.Size = ((System.Drawing.Size)(resources.GetObject("tvwProperties.Size")));
			this.tvwProperties.TabIndex = ((int)(resources.GetObject("tvwProperties.TabIndex")));
			this.tvwProperties.Text = resources.GetString("tvwProperties.Text");
			this.tvwProperties.Visible = ((bool)(resources.GetObject("tvwProperties.Visible")));
			this.tvwProperties.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwProperties_MouseDown);
			this.tvwProperties.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwProperties_AfterCheck);
			this.tvwProperties.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwProperties_AfterSelect);
			this.tvwProperties.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvwProperties_AfterLabelEdit);
			// 
			// ReportLayoutPropertyPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblReportPropertiesDescription);
			this.Controls.Add(this.btnReportPropertyUp);
			this.Controls.Add(this.btnReportPropertyDown);
			this.Controls.Add(this.tvwProperties);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ReportLayoutPropertyPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.ReportLayoutPropertyPage_VisibleChanged);
			this.Load += new System.EventHandler(this.ReportLayoutPropertyPage_Enter);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// check if the tree has a single selectedNode
		/// </summary>
		private bool AnySelection(TreeNode treeNode)
		{
			foreach (TreeNode childNode in treeNode.Nodes)
			{
				if (childNode.Checked)
				{
					return true;
				}
				return this.AnySelection(childNode);
			}
			return false;
		}

		/// <summary>
		/// changes recursively the selcetion of all childnodes of treeNode
		/// </summary>
		private void ChangeSelection(TreeNode treeNode, bool isChecked)
		{
			// Depth-first: each descendant gets the same Checked value as the argument, not only
			// direct children.
			foreach (TreeNode childNode in treeNode.Nodes)
			{
				childNode.Checked = isChecked;
				if (childNode.GetNodeCount(false) > 0)
				{
					this.ChangeSelection(childNode, isChecked);
				}
			}
		}

		/// <summary>
		/// Appends an increasing counter until the name is free: with "Order" and "Order1" taken,
		/// "Order" returns "Order2"; a free name comes back unchanged.
		/// </summary>
		public string createUniqueType(string startType)
		{
			string type;
			int count = 1;
			type = startType;
			while (typeNames.Contains(type))
			{
				type = startType + count.ToString();
				count++;
			}
			return type;
		}
		/// <summary>
		/// setLayoutRecursive
		/// </summary>
		private void SetLayout(TreeNode treeNode,  ref ReportConfig.ReportletItem reportletItem, string path, string pathExternal, string pathTypeUnique)
		{
			// count is the node's position among its siblings and is saved as the layout's
			// OrderID, which ShowDocument later uses to restore the order.
			int count = 0;
			string propType;
			foreach (TreeNode childNode in treeNode.Nodes)
			{
				propType = (string)childNode.Tag;
				// Only nodes with children (documents and collections) get a unique type name;
				// leaves keep their tag, so two leaves with the same tag in different branches
				// share it.
				if (childNode.GetNodeCount(true) != 0)
				{
					if (typeNames.Contains(propType))
					{
						propType = createUniqueType(propType);						
					}
					typeNames.Add(propType);
				}

				// Writes three parallel paths: path starts under the reportlet's unique root
				// segment, pathExternal under its document type name, pathTypeUnique under unique
				// type names. The node's Text becomes the saved caption.
				reportletItem.AddLayout(path + "/" + childNode.Tag, pathExternal + "/" + childNode.Tag, pathTypeUnique + "/" + propType, childNode.Text,(string) childNode.Tag, count, childNode.Checked, propType);
				if (childNode.GetNodeCount(false) > 0)
				{
					// Recurses with all three paths extended by this node, so a child of tag
					// "Lines" under root "Order" is stored as "/Order/Lines/...".
					this.SetLayout(childNode, ref reportletItem, path + "/" + (string)childNode.Tag,pathExternal + "/" + (string)childNode.Tag, pathTypeUnique + "/" + propType);					
				}
				++count;
			}
		}

		/// <summary>
		/// set data from treeview to corresponding type xov
		/// </summary>
		private void SetLayoutTreeview()
		{
			// Cleared so every apply issues unique names from scratch; the root names added below
			// come before any nested ones.
			this.typeNames.Clear();
			// The model built here is not passed on or read further in this method.
			ReportModel report = new ReportModel(this.PropertyPage.Settings["CollaborationReferenceInfo"] as CollaborationReferenceInfo, (CollaborationInfo)this.PropertyPage.Settings["CollaborationInfo"]);
			ReportConfig.ReportletItem reportletItem;
			string typeValue;
			string nameExternal;
			string nameUnique;
			foreach (ReportConfig.ReportletItem item in config.ReportLetList)
			{
				reportletItem = config.GetReportLetItem(item.ReportletCaptionLayout);
				//acquire layout
				foreach (TreeNode node in this.tvwProperties.Nodes)
				{
					// Root nodes are matched to config items through the Tag set in
					// CreateTreeViewItem; a reportlet with no root node keeps its saved layout.
					if ((string)node.Tag == item.ReportletCaptionLayout)
					{
						// always change all layouts.
						reportletItem.ClearLayout();
						// These maps were filled by CreateTreeViewItem. A reportlet the tree could
						// not load has no node here and keeps its saved layout.
						typeValue = documentNames[reportletItem.ReportletCaptionLayout] as string;
						// CreateIntegrationTreeView later treats the first layout entry as the
						// root and strips the slashes from its Path, so the root entry must be
						// added before SetLayout adds the children.
						nameUnique = uniqueNames[reportletItem.ReportletCaptionLayout] as string;
						// The external type name is made unique across reportlets, e.g. two
						// reportlets with document type "Order" get "Order" and "Order1".
						nameExternal = createUniqueType(typeValue);
						this.typeNames.Add(nameExternal);
						reportletItem.AddLayout("/" + nameUnique, "/" + typeValue, "/" + nameExternal, node.Text, nameUnique, 0, node.Checked, nameExternal);
						SetLayout(node, ref reportletItem, "/" + nameUnique, "/" + typeValue, "/" + nameExternal);
					}
				}
			}
		}

		/// <summary>
		/// Show a document in the treeview
		/// </summary>
		/// <param name="document"></param>
		/// <param name="pathName"></param>
		/// <param name="reportletItem"></param>
		/// <param name="treeNode"></param>
		private void ShowDocument(LANSANIA.Adapter.Data.Definition.AisDocumentType document, string pathName, ReportConfig.ReportletItem reportletItem, ref TreeNode treeNode)
		{
			ReportConfig.Layout layout; 
			string propertyAlias, propertyName;
			bool isChecked;
			// First pass: for each position i, show the properties whose saved OrderID is i, so
			// the saved order is restored. A saved OrderID beyond the last position, left when the
			// schema lost a property, is shown at the last position. The pass is quadratic in the
			// number of properties.
			for (int i = 0; i < document.PropertyTypes.Count; i++)
			{
				// Within one position i, properties whose saved OrderID matches are shown in
				// schema order.
				foreach (LANSANIA.Adapter.Data.Definition.AisPropertyType aisProperty in document.PropertyTypes)
				{
					propertyAlias = aisProperty.Caption;
					propertyName = aisProperty.Name;
					isChecked = false;
					// The lookup path pathName + "/" + propertyName matches the path SetLayout
					// writes for the same node.
					layout = reportletItem.GetLayout(pathName + "/" + propertyName);
					isChecked = true;
					if (layout != null)
					{
						if (layout.OrderID == i || (i == document.PropertyTypes.Count - 1 && layout.OrderID > i))
						{
							// A saved caption overrides the schema caption, which keeps the user's
							// label edits.
							propertyAlias = layout.Caption;
							isChecked = layout.IsChecked;
							this.ShowDocumentAisProperty(reportletItem, aisProperty, ref treeNode, propertyName, propertyAlias, isChecked, pathName);
						}
					}
				}
			}
			//missing ones
			foreach (LANSANIA.Adapter.Data.Definition.AisPropertyType aisProperty in document.PropertyTypes)
			{
				// Properties with no saved layout default to checked and come after all saved
				// ones, in schema order.
				isChecked = true;
				propertyAlias = aisProperty.Caption;
				propertyName = aisProperty.Name;
				layout = reportletItem.GetLayout(pathName + "/" + propertyName);

				// A property with a saved layout was shown in the first pass.
				if (layout == null)
				{
					this.ShowDocumentAisProperty(reportletItem, aisProperty, ref treeNode, propertyName, propertyAlias, isChecked, pathName);
				}
			}
		}

		/// <summary>
		/// Show an aisProperty in the treeview
		/// </summary>
		/// <param name="reportletItem"></param>
		/// <param name="aisProperty"></param>
		/// <param name="treeNode"></param>
		/// <param name="aisPropertyName"></param>
		/// <param name="aisPropertyCaption"></param>
		/// <param name="isChecked"></param>
		private void ShowDocumentAisProperty(ReportConfig.ReportletItem reportletItem, LANSANIA.Adapter.Data.Definition.AisPropertyType aisProperty, ref TreeNode treeNode, string aisPropertyName, string aisPropertyCaption, bool isChecked, string pathName)
		{
			TreeNode valueNode;
			TreeNode nodeCollection;
			LANSANIA.Adapter.Data.Definition.AisType aisPropertyValueType = aisProperty.ValueType;
			// The value type decides the shape: a document recurses into its properties, a
			// collection adds a node for its element document type and recurses into that, and any
			// other type is a leaf.
			switch (aisPropertyValueType)
			{
				case LANSANIA.Adapter.Data.Definition.AisType.Document:
					valueNode = treeNode.Nodes.Add(aisPropertyCaption);
					valueNode.Tag = aisProperty.Name;					
					valueNode.Checked = isChecked;
					// The path grows by the property name, matching the tag path SetLayout builds
					// from the same nodes.
					ShowDocument(aisProperty.GetDocumentType(), pathName + "/" + aisPropertyName, reportletItem, ref valueNode);
					break;
				case LANSANIA.Adapter.Data.Definition.AisType.Collection:
					valueNode = treeNode.Nodes.Add(aisPropertyCaption);
					valueNode.Tag = aisProperty.Name;
					valueNode.Checked = isChecked;
					// The element node is tagged with the element document type's name, so both
					// the lookup path here and the saved path contain an extra level for it.
					nodeCollection = valueNode.Nodes.Add(aisProperty.GetDocumentCollectionType().GetDocumentType().Caption);
					nodeCollection.Tag = aisProperty.GetDocumentCollectionType().GetDocumentType().Name;
					nodeCollection.Checked = isChecked;
					ShowDocument(aisProperty.GetDocumentCollectionType().GetDocumentType(), pathName +"/" + aisPropertyName + "/" + aisProperty.GetDocumentCollectionType().GetDocumentType().Name, reportletItem, ref nodeCollection);
					break;
				default:
					valueNode = treeNode.Nodes.Add(aisPropertyCaption);
					valueNode.Tag = aisProperty.Name;					
					valueNode.Checked = isChecked;
					break;
			}
		}

		/// <summary>
		/// Create a treeview for the integrationMethodSchema with the corresponding reportlets from report
		/// </summary>
		private void CreateIntegrationTreeView()
		{
			// Clears the tree and both name maps but not typeNames, so names issued by the last
			// apply still count as taken for reportlets with no saved layout.
			ReportConfig.Layout layout = null;
			ReportModel report = new ReportModel(this.PropertyPage.Settings["CollaborationReferenceInfo"] as CollaborationReferenceInfo, (CollaborationInfo)this.PropertyPage.Settings["CollaborationInfo"]);
			tvwProperties.Nodes.Clear();
			documentNames.Clear();
			uniqueNames.Clear();
			foreach (ReportConfig.ReportletItem reportletItem in config.ReportLetList)
			{
				layout = null;
				if (reportletItem.LayoutAL.Count > 0)
				{
					// The first saved layout entry is taken as the root entry for the reportlet.
					layout = reportletItem.LayoutAL[0] as ReportConfig.Layout;
				}
				this.CreateTreeViewItem(report, reportletItem, layout);
			}
		}

		/// <summary>
		/// Adds one root node for a reportlet if its template can be loaded; when a lookup or
		/// template load throws, or the template is null, no node is added and the maps get no
		/// entry.
		/// </summary>
		private void CreateTreeViewItem(ReportModel reportModel, ReportConfig.ReportletItem reportletItem, ReportConfig.Layout layout)
		{
			TreeNode treeNode;
			LANSANIA.Adapter.Data.AisDocument document;
			ReportletInfo reportletInfo;
			ReportletBase reportletBase;
			CompositeReportletInfo compositeReportletInfo = null;
			CompositeReportletBase compositeReportletBase;
			bool found;
			string layoutUnique;
			// Plain reportlets are resolved by application, entity and caption; any other type is
			// handled as a composite reportlet resolved by caption alone.
			if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
			{
				if (reportletItem.ReportletCaptionLayout != null)
				{
					try
					{
						reportletInfo = reportModel.GetReportletInfo(reportletItem.ApplicationName, reportletItem.EntityName, reportletItem.ReportletCaption);

						reportletBase = (ReportletBase)reportletInfo.Reference;
						document = reportletBase.GetReportletTemplate(reportletItem.IntegrationMethodName);
						if (document != null)
						{
							treeNode = tvwProperties.Nodes.Add(reportletItem.ReportletDisplayName);
							treeNode.Checked = true;
							if (layout != null)
							{
								treeNode.Checked = layout.IsChecked;
								// A saved root path such as "/Order" gives the segment "Order", so
								// the saved layout paths match again.
								layoutUnique = layout.Path.Replace("/","");
							}
							else
							{
								// With no saved layout, a fresh segment is derived from the
								// document type name.
								layoutUnique = createUniqueType(document.GetDocumentType().Name); 
							}

							treeNode.Tag = reportletItem.ReportletCaptionLayout;
							// On a repeated ReportletCaptionLayout the first entry is kept,
							// although a second root node is still added.
							if (!this.documentNames.ContainsKey(reportletItem.ReportletCaptionLayout))
							{
								this.documentNames.Add(reportletItem.ReportletCaptionLayout,document.GetDocumentType().Name);
							}
							if (!this.uniqueNames.ContainsKey(reportletItem.ReportletCaptionLayout))
							{
								this.uniqueNames.Add(reportletItem.ReportletCaptionLayout,layoutUnique);
							}

							ShowDocument(document.GetDocumentType(), "/" + layoutUnique, reportletItem, ref treeNode);							
						}
					}
					catch (Exception)
					{
					}
				}
			}
			else if (reportletItem.ReportletCaptionLayout != null)
			{
				try
				{
					// found is set true only when the lookup throws, and the template is loaded
					// only while it stays false.
					found = false;
					compositeReportletInfo = reportModel.GetCompositeReportletInfo(reportletItem.ReportletCaption);
				}
				catch (Exception)
				{
					found = true;
				}
				if (!found)
				{
					// A composite reportlet that is not configured gets no node.
					if (compositeReportletInfo.IsConfigured)
					{
						compositeReportletBase = (CompositeReportletBase)compositeReportletInfo.Reference;
						try
						{
							document = compositeReportletBase.GetCompositeReportletTemplate(reportletItem.IntegrationMethodName);
							if (document != null)
							{
								treeNode = tvwProperties.Nodes.Add(reportletItem.ReportletDisplayName);
								treeNode.Checked = true;
								if (layout != null)
								{
									treeNode.Checked = layout.IsChecked;
									layoutUnique = layout.Path.Replace("/","");
								}
								else
								{
									layoutUnique = createUniqueType(document.GetDocumentType().Name); 
								}

								treeNode.Tag = reportletItem.ReportletCaptionLayout;
								if (!this.documentNames.ContainsKey(reportletItem.ReportletCaptionLayout))
								{
									this.documentNames.Add(reportletItem.ReportletCaptionLayout,document.GetDocumentType().Name);
								}
								if (!this.uniqueNames.ContainsKey(reportletItem.ReportletCaptionLayout))
								{
									this.uniqueNames.Add(reportletItem.ReportletCaptionLayout,layoutUnique);
								}

								
								ShowDocument(document.GetDocumentType(), "/" + layoutUnique, reportletItem, ref treeNode);
							}
						}
						catch (Exception)
						{
						}
					}

				}
				
			}

		}

		/// <summary>
		/// Moves the selected item up one level
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReportPropertyUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The condition requires a parent and a previous sibling, so root reportlet nodes
				// cannot be moved and properties move only among their siblings. Clone copies the
				// whole subtree; inserting it at Index - 1 and then removing the original leaves
				// it one place higher, e.g. from index 2 to 1.
				this.tvwProperties.BeginUpdate();
				// get the selected node from TreeView
				TreeNode myNode = this.tvwProperties.SelectedNode;
				// check if two conditions are TRUE.
				if (myNode != null && myNode.PrevNode != null && myNode.Parent != null)
				{
					// create a clone of the selected node .
					TreeNode mySelectedNodeCopy = (TreeNode)
						myNode.Clone() ;
						
					// check if this node is child of a childnode
					// of TreeView .
					if (myNode.Parent != null) 
					{
						// get the parent node object .
						TreeNode oParent = myNode.Parent;
						// insert cloned node intro collection.
						// insert Node at the previous index .
						myNode.Parent.Nodes.Insert(myNode.Index - 1,
							mySelectedNodeCopy);
					}
						//check if this node is the main node of TreeView .
					else 
					{
						// insert Node at the previous index .
						tvwProperties.Nodes.Insert(myNode.Index - 1,
							mySelectedNodeCopy);
					}
						
					// delete the selected node from TreeView.
					myNode.Remove();
					// assign the cloned node as selected node.
					this.tvwProperties.Refresh();
					this.tvwProperties.SelectedNode = mySelectedNodeCopy;
					// The new order is kept only when Apply runs SetLayout, which saves each
					// sibling position as OrderID.
					page.ActivateApply();
				}
			}
			finally
			{
				this.tvwProperties.EndUpdate();
			}
		}

		/// <summary>
		/// Moves the selected item down one level
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReportPropertyDown_Click(object sender, System.EventArgs e)
		{
			// get the selected node from Tree view
			try
			{
				this.tvwProperties.BeginUpdate();
				TreeNode  myNode = this.tvwProperties.SelectedNode ;
			
				// check that these is slected node in tree view .
				// and a selcetednode has a parentnode
				if( myNode != null && myNode.NextNode != null && myNode.Parent != null)
				{
					// The clone is inserted at Index + 2 because the original still holds its
					// slot: a node at 1 is inserted at 3, after its next sibling, and removing the
					// original leaves it at 2.
					TreeNode mySelectedNodeCopy = (TreeNode)myNode.Clone();
				
						
					// check if selected node is a child node
					if(myNode.Parent !=null )  
					{
						// get the parent node of selecetd node 
						TreeNode oParent = myNode.Parent ;
				
						// insert the current node into child node collection .
						myNode.Parent.Nodes.Insert(myNode.Index + 2 , mySelectedNodeCopy);
					}
						// check if selected node is main node.
					else
					{
						// insert the current node into child node collection .
						tvwProperties.Nodes.Insert(myNode.Index + 2 , mySelectedNodeCopy);
					}
						
					// delete the select node from Treev iew 
					myNode.Remove();			
					// set the select node .
					this.tvwProperties.Refresh();
					this.tvwProperties.SelectedNode = mySelectedNodeCopy;
					page.ActivateApply();					
				}
			}
			finally
			{
				this.tvwProperties.EndUpdate();
			}
		}

		/// <summary>
		/// Rebuilds from the config, so tree edits not yet applied are discarded.
		/// </summary>
		public override void Refresh()
		{
			CreateIntegrationTreeView();
			base.Refresh();
		}
		#region EventHandler
		private MenuItem menuItem1 = new MenuItem();

		/// <summary>
		/// Only non-root nodes enter label editing on a click, so reportlet root captions are not
		/// edited this way.
		/// </summary>
		private void tvwProperties_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mySelectedNode = tvwProperties.GetNodeAt(e.X, e.Y);
			if(mySelectedNode != null && mySelectedNode.Parent != null && mySelectedNode.Parent != null)
			{
				tvwProperties.SelectedNode = mySelectedNode;
				tvwProperties.LabelEdit = true;

				if(!mySelectedNode.IsEditing)
				{
					mySelectedNode.BeginEdit();
				}
			}
		}


		/// <summary>
		/// A null Label means the edit ended without a change; an empty label is refused and
		/// editing restarts. LabelEdit is switched off again until the next MouseDown.
		/// </summary>
		private void tvwProperties_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if(e.Label != null)
			{
				if(e.Label.Length > 0)
				{
					e.Node.EndEdit(false);
				}
				else
				{
					e.CancelEdit = true;
					MessageBox.Show(Res.GetString("PropertyPage.ReportletLayoutPage.Invalid"), Res.GetString("PropertyPage.ReportletLayoutPage.Caption"));
					e.Node.BeginEdit();
				}
				tvwProperties.LabelEdit = false;
			}
		}

		/// <summary>
		/// Wired to Load in InitializeComponent despite its name.
		/// </summary>
		private void ReportLayoutPropertyPage_Enter(object sender, System.EventArgs e)
		{
			CreateIntegrationTreeView();
		}

		/// <summary>
		/// Selection alone enables Apply.
		/// </summary>
		private void tvwProperties_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			page.ActivateApply();
		}


		private void tvwProperties_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!this.checkIsWorking)
			{
				TreeNode myNode;
				try
				{
					this.checkIsWorking = true;
					tvwProperties.BeginUpdate();
					// The cascade starts from the node in the event arguments, which need not be
					// the selected node.
					myNode = e.Node;
					// The cascade gives every descendant the node's new Checked state.
					if (myNode != null)
					{
						this.ChangeSelection(myNode, myNode.Checked);
					}
				}
				finally
				{
					tvwProperties.EndUpdate();
					this.checkIsWorking = false;
				}
				// so update treeview if anything has changed.
				if (myNode != null)
				{
					// A redraw is only needed when descendants may have changed.
					if (myNode.GetNodeCount(false) > 0)
					{
						tvwProperties.Refresh();
					}
				}
				page.ActivateApply();
			}
		}
			#endregion

		/// <summary>
		/// Runs on both show and hide and rebuilds only when the config reports a change, then
		/// clears the flag so the next visibility change does not rebuild again.
		/// </summary>
		private void ReportLayoutPropertyPage_VisibleChanged(object sender, EventArgs e)
		{
			if (config.HasChanged)
			{
				CreateIntegrationTreeView();
				config.HasChanged = false;
			}
		}
	}
}
