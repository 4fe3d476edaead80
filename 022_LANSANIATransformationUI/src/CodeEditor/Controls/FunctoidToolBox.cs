/*
 * Builds a tool box of functoid methods from the designer context's collaboration, with one group
 * per functoid context and one item per integration method context. Each item keeps its method
 * context in Tag. Pressing the mouse on a highlighted item generates code for that method in the
 * context's transformation language and starts a copy drag carrying that text. Repaint requests
 * refresh a tooltip that shows the same generated code plus the method's description.
 * RefreshFunctoids rebuilds the groups from the context.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Syncfusion.Windows.Forms.Tools;

using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Transformation;
using LANSANIA.Transformation.CodeGen;
using System.ComponentModel;
using System.Drawing;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI.CodeEditor.Controls
{
	/// <summary>
	/// Summary description for FunctoidToolBox.
	/// </summary>
    internal class FunctoidToolBox : System.Windows.Forms.UserControl
    {
        private Syncfusion.Windows.Forms.Tools.GroupBar categories;
        private System.Resources.ResourceManager resources = new ResourceManager(typeof(DesignerForm));
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Supplies the functoid contexts that build the groups and the transformation language
        /// used when generating code for drags and tooltips.
        /// </summary>
        private DesignerControlContext context;
        private System.ComponentModel.Container components;


        #region ContructorsAndDestructors

        /// <summary>
        /// The context is stored before anything is built because InitializeCategories reads it.
        /// The tooltip is created before the Invalidated handlers that use it are attached.
        /// </summary>
        public FunctoidToolBox(DesignerControlContext context)
        {
            this.context = context;

            InitializeComponent();

            this.toolTip = new System.Windows.Forms.ToolTip();

            this.InitializeCategories();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion ContructorsAndDestructors



        #region Methods

        private void InitializeComponent()
        {
            this.categories = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.SuspendLayout();
            // 
            // categories
            // 
            this.categories.AllowDrop = true;
            this.categories.AnimatedSelection = false;
            this.categories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.categories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categories.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.categories.GroupBarItemHeight = 18;
            this.categories.IntegratedScrolling = true;
            this.categories.Location = new System.Drawing.Point(0, 0);
            this.categories.Name = "categories";
            this.categories.Size = new System.Drawing.Size(176, 400);
            this.categories.TabIndex = 0;
            this.categories.Text = "Categories";
            this.categories.TextAlign = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            // 
            // FunctoidToolBox
            // 
            this.Controls.Add(this.categories);
            this.Name = "FunctoidToolBox";
            this.Size = new System.Drawing.Size(176, 400);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// For example, two functoid contexts with 3 and 5 methods give two bar items whose views
        /// hold 3 and 5 items, in collection order.
        /// </summary>
        private void InitializeCategories()
        {
            for (int j = 0; j < context.Collaboration.Context.FunctoidContexts.Count; j++)
            {
                IFunctoidContext functoidContext = (IFunctoidContext)context.Collaboration.Context.FunctoidContexts[j];
                GroupView groupView = new GroupView();

                groupView.IntegratedScrolling = true;
                groupView.Enabled = true;


                this.SetGroupViewDesign(groupView);

                groupView.MouseDown += new MouseEventHandler(groupView_MouseDown);
                groupView.Invalidated += new InvalidateEventHandler(groupView_Invalidated);

                GroupBarItem barItem = new GroupBarItem();

                // The view becomes a child control of the bar and is then set as the Client of its
                // bar item, so selecting the item shows this view.
                this.categories.Controls.Add(groupView);
                this.categories.GroupBarItems.Add(barItem);
                
                groupView.IntegratedScrolling = true;
                groupView.Enabled = true;

                barItem.Text = functoidContext.DisplayName;
                barItem.Client = groupView;

                // Each method context goes into Tag, because both event handlers read it back from
                // there to generate code.
                for (int i = 0; i < functoidContext.IntegrationMethodContexts.Count; i++)
                {
                    IIntegrationMethodContext methodContext = (IIntegrationMethodContext)functoidContext.IntegrationMethodContexts[i];
                    GroupViewItem viewItem = new GroupViewItem();
                    viewItem.Tag = methodContext;
                    viewItem.Text = methodContext.DisplayName; ;
                    groupView.GroupViewItems.Add(viewItem);
                }
            }
        }

        /// <summary>
        /// Acts on the highlighted item, the one under the pointer, rather than on the click
        /// position. A press on empty space gives a negative index and does nothing.
        /// </summary>
        private void groupView_MouseDown(object sender, MouseEventArgs e)
        {
            string code;
            GroupView groupView = (GroupView)sender;
            int highLightedItemIndex = groupView.HighlightedItem;

            if (highLightedItemIndex >= 0 && groupView.GroupViewItems.Count > highLightedItemIndex)
            {
                GroupViewItem groupViewItem = groupView.GroupViewItems[highLightedItemIndex];

                if (null != groupViewItem)
                {
                    // The generated call code becomes the dragged text, so dropping it on a text
                    // target inserts the code.
                    code = CodeFactory.Current.GenerateCodeFromMethodContext(groupViewItem.Tag as IIntegrationMethodContext, context.TransformationLanguage);
                    // DoDragDrop returns only when the drag ends. The selection is then cleared so
                    // the item does not stay marked as selected.
                    this.DoDragDrop(new DataObject(DataFormats.Text, code), DragDropEffects.Copy);

                    groupView.SelectedItem = -1;
                }
            }
        }

        /// <summary>
        /// Runs whenever a view is invalidated, for example when the highlight changes. It sets or
        /// clears the tooltip to match the current highlight.
        /// </summary>
        private void groupView_Invalidated(object sender, InvalidateEventArgs e)
        {
            if (((GroupView)sender).HighlightedItem >= 0)
            {
                string tipText;

                GroupView groupView = (GroupView)sender;

                GroupViewItem groupViewItem = groupView.GroupViewItems[groupView.HighlightedItem];

                tipText = CodeFactory.Current.GenerateCodeFromMethodContext(groupViewItem.Tag as IIntegrationMethodContext, context.TransformationLanguage);

                // The tip is the generated code, a blank line, then the method's description.
                tipText = tipText + "\n\n" + ((IIntegrationMethodContext)groupViewItem.Tag).Description;

                toolTip.ShowAlways = true;
                toolTip.Active = true;
                toolTip.SetToolTip(groupView, tipText);
            }
            else
            {
                // With nothing highlighted, every tooltip is removed so no stale text stays on the
                // view.
                toolTip.RemoveAll();
            }
        }

        /// <summary>
        /// Rebuilds the groups from the context's current functoid contexts, so later changes to
        /// them appear in the tool box.
        /// </summary>
        public void RefreshFunctoids()
        {
            categories.GroupBarItems.Clear();

            this.InitializeCategories();
        }


        private void SetGroupViewDesign(GroupView groupView)
        {
            groupView.SmallImageView = true;
            groupView.ButtonView = true;
            groupView.FlowView = false;
            groupView.FlatLook = false;
            groupView.BackColor = SystemColors.ControlLight;
            groupView.ForeColor = SystemColors.ControlText;
            groupView.HighlightItemColor = Color.Navy;
            groupView.HighlightTextColor = Color.Navy;
            groupView.SelectingItemColor = Color.Navy;
            groupView.SelectingTextColor = Color.Navy;
            groupView.SelectedItemColor = Color.Navy;
            groupView.SelectedTextColor = Color.Navy;
            groupView.SelectedHighlightItemColor = Color.Navy;
            groupView.SelectedHighlightTextColor = Color.Navy;
            groupView.ImageSpacing = 2;
            groupView.ItemXSpacing = 8;
            groupView.ItemYSpacing = 5;
            groupView.ClipSelectionBounds = false;
            groupView.HighlightImage = false;
            groupView.HighlightText = false;
            groupView.TextUnderline = true;
            groupView.TextWrap = true;
            groupView.HighlightImageOffset = Point.Empty;
            // Pressed items draw their image and text shifted by one pixel, which gives a pushed
            // look. All highlight and selection states use navy.
            groupView.SelectingImageOffset = new Point(1, 1);
            groupView.SelectingTextOffset = new Point(1, 1);
            groupView.BorderStyle = BorderStyle.None;
        }
        #endregion Methods
    }
}
