/*
 * A property page control that shows integration methods and their parameters as a two-level tree.
 * Assigning PropertyPage subscribes onInitForm to the page's OnInitializeFormEvent, so the page
 * must be set before that event fires. When the event fires, onInitForm reads the method
 * collection from the page's Settings and adds one node per method with one child per parameter.
 * Each parameter child gets a direction icon and a tooltip from BuildToolTip. The help file and
 * link are taken from the page's BaseNode through IHelpNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Syncfusion.Windows.Forms.Tools;


    [ComVisible(false)]
    public class IntegrationMethodInfosPage : System.Windows.Forms.UserControl, LANSANIA.Adapter.Integration.UI.IPropertyPageContext, LANSANIA.Adapter.Integration.UI.IHelpProvider
    {
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv tvIntegrationMethods;
        /// <summary>
        /// Source of the LeftImageIndices set in onInitForm: 0 for a method, 1 for in-only, 2 for
        /// neither in nor out, 3 for in/out and 4 for a return value.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        private System.ComponentModel.IContainer components;

        protected PictureBox pbGeneralIcon;

        //we need the PropertyPage in some handlers
        protected LANSANIA.Adapter.Integration.UI.PropertyPage page;

        public IntegrationMethodInfosPage()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
                // A null value throws here. Each assignment adds another subscription, so
                // onInitForm runs once per subscription when the event fires.
                page.OnInitializeFormEvent += onInitForm;
            }
        }

        #region IHelpProvider implementation

        string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
        {
            get
            {
                // BaseNode must implement IHelpNode, otherwise the as-cast yields null and this
                // access throws. The same holds for GetHelpLink.
                return (page.BaseNode as LANSANIA.MMC.SnapIn.Configuration.Misc.IHelpNode).HelpFile;
            }
        }

        string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpLink
        {
            get
            {
                return (page.BaseNode as LANSANIA.MMC.SnapIn.Configuration.Misc.IHelpNode).HelpLink;
            }
        }

        #endregion

        private void onInitForm(object sender, EventArgs e)
        {
            // If this entry is not a DocumentCollectionBase, methods is null and the loop below
            // throws.
            LANSANIA.Server.Definition.Models.DocumentCollectionBase methods =
                page.Settings["IntegrationMethodInfos"]
                        as LANSANIA.Server.Definition.Models.DocumentCollectionBase;

            LANSANIA.Server.Definition.Models.IntegrationMethodInfo method = null;
            // This entry is optional. When present it narrows the tree to the method of the same
            // Name; when absent every method is shown.
            if (page.Settings.ContainsKey("IntegrationMethodInfo"))
            {
                method = page.Settings["IntegrationMethodInfo"]
                        as LANSANIA.Server.Definition.Models.IntegrationMethodInfo;
            }

            TreeNodeAdv methodNode, parameterNode;

            // Each element is cast to IntegrationMethodInfo, so an element of another type throws
            // InvalidCastException.
            foreach (LANSANIA.Server.Definition.Models.IntegrationMethodInfo m in methods)
            {
                // Matching uses Name, while nodes show DisplayName. If no method matches, the tree
                // stays empty.
                if ((method == null) || (m.Name == method.Name))
                {
                    methodNode = new TreeNodeAdv(m.DisplayName);
                    methodNode.LeftImageIndices = new int[] { 0 };

                    tvIntegrationMethods.Nodes.Add(methodNode);

                    foreach (LANSANIA.Server.Definition.Models.IntegrationParameterInfo p in m.IntegrationParameterInfos)
                    {
                        parameterNode = new TreeNodeAdv(p.DisplayName);
                        parameterNode.HelpText = BuildToolTip(p);

                        // With IsIn true and IsOut false the node gets 1. An out-only parameter
                        // matches none of these three cases and keeps the node's default images.
                        if (!p.IsRetval)
                        {
                            if (p.IsIn && !p.IsOut)
                                parameterNode.LeftImageIndices = new int[] { 1 };
                            if (!p.IsIn && !p.IsOut)
                                parameterNode.LeftImageIndices = new int[] { 2 };
                            if (p.IsIn && p.IsOut)
                                parameterNode.LeftImageIndices = new int[] { 3 };
                        }

                        // A return value gets 4 whatever its IsIn and IsOut flags are.
                        if (p.IsRetval)
                            parameterNode.LeftImageIndices = new int[] { 4 };

                        methodNode.Nodes.Add(parameterNode);
                    }
                }
            }
        }

        /// <summary>
        /// Builds five lines of the form "label value\n" for name, type, return value, in and out,
        /// each ending in a newline. For a non-return in-only parameter this gives No, Yes, No on
        /// the last three lines. A null parameter yields null.
        /// </summary>
        private string BuildToolTip(LANSANIA.Server.Definition.Models.IntegrationParameterInfo integrationMethodParam)
        {
            if (integrationMethodParam == null)
                return null;

            string toolTip = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Name.GetString()
                + " " + integrationMethodParam.DisplayName + "\n";

            toolTip += LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Type.GetString()
                + " " + integrationMethodParam.TypeFullName + "\n";

            toolTip += LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_ReturnValue.GetString()
                + " " + (integrationMethodParam.IsRetval ? LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Yes.GetString() : LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_No.GetString()) + "\n";

            toolTip += LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_In.GetString()
                + " " + (integrationMethodParam.IsIn ? LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Yes.GetString() : LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_No.GetString()) + "\n";

            toolTip += LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Out.GetString()
                + " " + (integrationMethodParam.IsOut ? LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_Yes.GetString() : LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_IntegrationMethodPage_No.GetString()) + "\n";

            return toolTip;
        }

#region Vom Designer generiert
        /// <summary>
        /// Most tree and page properties are loaded from the resource file. The tree draws its left
        /// icons from imageList1, which is the list the indices in onInitForm refer to.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IntegrationMethodInfosPage));
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.tvIntegrationMethods = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tvIntegrationMethods)).BeginInit();
            this.SuspendLayout();
            // 
            // tvIntegrationMethods
            // 
            this.tvIntegrationMethods.AccessibleDescription = resources.GetString("tvIntegrationMethods.AccessibleDescription");
            this.tvIntegrationMethods.AccessibleName = resources.GetString("tvIntegrationMethods.AccessibleName");
            this.tvIntegrationMethods.AllowDrop = true;
            this.tvIntegrationMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvIntegrationMethods.Anchor")));
            this.tvIntegrationMethods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvIntegrationMethods.BackgroundImage")));
            treeNodeAdvStyleInfo1.ClosedImgIndex = ((int)(resources.GetObject("treeNodeAdvStyleInfo1.ClosedImgIndex")));
            treeNodeAdvStyleInfo1.CompareOptions = ((System.Globalization.CompareOptions)(resources.GetObject("treeNodeAdvStyleInfo1.CompareOptions")));
            treeNodeAdvStyleInfo1.Culture = ((System.Globalization.CultureInfo)(resources.GetObject("treeNodeAdvStyleInfo1.Culture")));
            treeNodeAdvStyleInfo1.DisplayMember = resources.GetString("treeNodeAdvStyleInfo1.DisplayMember");
            treeNodeAdvStyleInfo1.Enabled = ((bool)(resources.GetObject("treeNodeAdvStyleInfo1.Enabled")));
            treeNodeAdvStyleInfo1.EnabledButtons = ((bool)(resources.GetObject("treeNodeAdvStyleInfo1.EnabledButtons")));
            treeNodeAdvStyleInfo1.Font = ((System.Drawing.Font)(resources.GetObject("treeNodeAdvStyleInfo1.Font")));
            treeNodeAdvStyleInfo1.HelpText = resources.GetString("treeNodeAdvStyleInfo1.HelpText");
            treeNodeAdvStyleInfo1.LeftImageIndices = ((int[])(resources.GetObject("treeNodeAdvStyleInfo1.LeftImageIndices")));
            treeNodeAdvStyleInfo1.NoChildrenImgIndex = ((int)(resources.GetObject("treeNodeAdvStyleInfo1.NoChildrenImgIndex")));
            treeNodeAdvStyleInfo1.OpenImgIndex = ((int)(resources.GetObject("treeNodeAdvStyleInfo1.OpenImgIndex")));
            treeNodeAdvStyleInfo1.RightImageIndices = ((int[])(resources.GetObject("treeNodeAdvStyleInfo1.RightImageIndices")));
            treeNodeAdvStyleInfo1.SortOrder = ((System.Windows.Forms.SortOrder)(resources.GetObject("treeNodeAdvStyleInfo1.SortOrder")));
            treeNodeAdvStyleInfo1.SortType = ((Syncfusion.Windows.Forms.Tools.TreeNodeAdvSortType)(resources.GetObject("treeNodeAdvStyleInfo1.SortType")));
            treeNodeAdvStyleInfo1.Text = resources.GetString("treeNodeAdvStyleInfo1.Text");
            this.tvIntegrationMethods.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.tvIntegrationMethods.BorderColor = System.Drawing.Color.Black;
            this.tvIntegrationMethods.ClosedImgIndex = ((int)(resources.GetObject("tvIntegrationMethods.ClosedImgIndex")));
            this.tvIntegrationMethods.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvIntegrationMethods.Dock")));
            this.tvIntegrationMethods.Enabled = ((bool)(resources.GetObject("tvIntegrationMethods.Enabled")));
            this.tvIntegrationMethods.Font = ((System.Drawing.Font)(resources.GetObject("tvIntegrationMethods.Font")));
            // 
            // 
            // 
            this.tvIntegrationMethods.HelpTextControl.AccessibleDescription = resources.GetString("tvIntegrationMethods.HelpTextControl.AccessibleDescription");
            this.tvIntegrationMethods.HelpTextControl.AccessibleName = resources.GetString("tvIntegrationMethods.HelpTextControl.AccessibleName");
            this.tvIntegrationMethods.HelpTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Anchor")));
            this.tvIntegrationMethods.HelpTextControl.AutoScroll = ((bool)(resources.GetObject("tvIntegrationMethods.HelpTextControl.AutoScroll")));
            this.tvIntegrationMethods.HelpTextControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.HelpTextControl.AutoScrollMargin")));
            this.tvIntegrationMethods.HelpTextControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.HelpTextControl.AutoScrollMinSize")));
            this.tvIntegrationMethods.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.tvIntegrationMethods.HelpTextControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvIntegrationMethods.HelpTextControl.BackgroundImage")));
            this.tvIntegrationMethods.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tvIntegrationMethods.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.tvIntegrationMethods.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvIntegrationMethods.HelpTextControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Dock")));
            this.tvIntegrationMethods.HelpTextControl.Enabled = ((bool)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Enabled")));
            this.tvIntegrationMethods.HelpTextControl.Font = ((System.Drawing.Font)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Font")));
            this.tvIntegrationMethods.HelpTextControl.IgnoreKeys = true;
            this.tvIntegrationMethods.HelpTextControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvIntegrationMethods.HelpTextControl.ImeMode")));
            this.tvIntegrationMethods.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Location")));
            this.tvIntegrationMethods.HelpTextControl.Name = "helpText";
            this.tvIntegrationMethods.HelpTextControl.RestrictWidth = 0;
            this.tvIntegrationMethods.HelpTextControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvIntegrationMethods.HelpTextControl.RightToLeft")));
            this.tvIntegrationMethods.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Size")));
            this.tvIntegrationMethods.HelpTextControl.TabIndex = ((int)(resources.GetObject("tvIntegrationMethods.HelpTextControl.TabIndex")));
            this.tvIntegrationMethods.HelpTextControl.Text = resources.GetString("tvIntegrationMethods.HelpTextControl.Text");
            this.tvIntegrationMethods.HelpTextControl.Visible = ((bool)(resources.GetObject("tvIntegrationMethods.HelpTextControl.Visible")));
            this.tvIntegrationMethods.HorizontalThumbTrack = true;
            this.tvIntegrationMethods.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvIntegrationMethods.ImeMode")));
            this.tvIntegrationMethods.ItemHeight = 16;
            this.tvIntegrationMethods.LeftImageList = this.imageList1;
            this.tvIntegrationMethods.Location = ((System.Drawing.Point)(resources.GetObject("tvIntegrationMethods.Location")));
            this.tvIntegrationMethods.Name = "tvIntegrationMethods";
            this.tvIntegrationMethods.NoChildrenImgIndex = ((int)(resources.GetObject("tvIntegrationMethods.NoChildrenImgIndex")));
            this.tvIntegrationMethods.OpenImgIndex = ((int)(resources.GetObject("tvIntegrationMethods.OpenImgIndex")));
            this.tvIntegrationMethods.PathSeparator = resources.GetString("tvIntegrationMethods.PathSeparator");
            this.tvIntegrationMethods.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvIntegrationMethods.RightToLeft")));
            this.tvIntegrationMethods.Size = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.Size")));
            this.tvIntegrationMethods.TabIndex = ((int)(resources.GetObject("tvIntegrationMethods.TabIndex")));
            this.tvIntegrationMethods.Text = resources.GetString("tvIntegrationMethods.Text");
            // 
            // 
            // 
            this.tvIntegrationMethods.ToolTipControl.AccessibleDescription = resources.GetString("tvIntegrationMethods.ToolTipControl.AccessibleDescription");
            this.tvIntegrationMethods.ToolTipControl.AccessibleName = resources.GetString("tvIntegrationMethods.ToolTipControl.AccessibleName");
            this.tvIntegrationMethods.ToolTipControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Anchor")));
            this.tvIntegrationMethods.ToolTipControl.AutoScroll = ((bool)(resources.GetObject("tvIntegrationMethods.ToolTipControl.AutoScroll")));
            this.tvIntegrationMethods.ToolTipControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.ToolTipControl.AutoScrollMargin")));
            this.tvIntegrationMethods.ToolTipControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.ToolTipControl.AutoScrollMinSize")));
            this.tvIntegrationMethods.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tvIntegrationMethods.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.tvIntegrationMethods.ToolTipControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvIntegrationMethods.ToolTipControl.BackgroundImage")));
            this.tvIntegrationMethods.ToolTipControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tvIntegrationMethods.ToolTipControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.tvIntegrationMethods.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvIntegrationMethods.ToolTipControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Dock")));
            this.tvIntegrationMethods.ToolTipControl.Enabled = ((bool)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Enabled")));
            this.tvIntegrationMethods.ToolTipControl.Font = ((System.Drawing.Font)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Font")));
            this.tvIntegrationMethods.ToolTipControl.IgnoreKeys = true;
            this.tvIntegrationMethods.ToolTipControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvIntegrationMethods.ToolTipControl.ImeMode")));
            this.tvIntegrationMethods.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Location")));
            this.tvIntegrationMethods.ToolTipControl.Name = "toolTip";
            this.tvIntegrationMethods.ToolTipControl.RestrictWidth = 0;
            this.tvIntegrationMethods.ToolTipControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvIntegrationMethods.ToolTipControl.RightToLeft")));
            this.tvIntegrationMethods.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Size")));
            this.tvIntegrationMethods.ToolTipControl.TabIndex = ((int)(resources.GetObject("tvIntegrationMethods.ToolTipControl.TabIndex")));
            this.tvIntegrationMethods.ToolTipControl.Text = resources.GetString("tvIntegrationMethods.ToolTipControl.Text");
            this.tvIntegrationMethods.ToolTipControl.Visible = ((bool)(resources.GetObject("tvIntegrationMethods.ToolTipControl.Visible")));
            this.tvIntegrationMethods.VerticalThumbTrack = true;
            this.tvIntegrationMethods.Visible = ((bool)(resources.GetObject("tvIntegrationMethods.Visible")));
            this.tvIntegrationMethods.VScrollPos = 1;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // IntegrationMethodInfosPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.tvIntegrationMethods);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "IntegrationMethodInfosPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.tvIntegrationMethods)).EndInit();
            this.ResumeLayout(false);

        }
#endregion
    }
}
