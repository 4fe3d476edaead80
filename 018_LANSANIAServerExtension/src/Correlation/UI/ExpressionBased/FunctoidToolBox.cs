/*
 * Builds a toolbox control with one GroupBar category per functoid context in the collaboration's
 * context, each holding a GroupView whose items carry an integration method context in their Tag.
 * Pressing the mouse on a highlighted item asks the configured code factory for code in the
 * configured language and starts a copy drag carrying that code as plain text. When a GroupView is
 * invalidated with an item highlighted, the shared tooltip shows the same generated code followed
 * by the method's description. RefreshFunctoids clears the bar items and rebuilds them from the
 * current context.
 */
using System.Windows.Forms;
using System.ComponentModel;

//for Office Toolbox
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;
using System.Drawing;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Extension.Correlation.UI.ExpressionBased
{
    /// <summary>
    /// FunctoidToolBox 的摘要描述。
    /// </summary>
    internal class FunctoidToolBox : System.Windows.Forms.UserControl
    {
        private Syncfusion.Windows.Forms.Tools.GroupBar categories;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Source of the FunctoidContexts read on every build of the categories.
        /// </summary>
        private CollaborationBase collaboration;
        /// <summary>
        /// Supplies the CodeFactory and CodeLanguage used for both the dragged text and the tooltip
        /// text.
        /// </summary>
        private CodeEditorConfiguration config;

        /// <summary>
        /// 設計工具所需的設計器變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FunctoidToolBox(CollaborationBase collaboration, CodeEditorConfiguration config)
        {
            this.collaboration = collaboration;
            this.config = config;

            //
            // Windows Form 設計工具支援的必要項
            //
            InitializeComponent();

            // One tooltip is shared by every GroupView; the Invalidated handler replaces its text
            // for whichever view repaints.
            toolTip = new ToolTip();

            InitializeCategories();
        }

        /// <summary>
        /// 清除任何使用中的資源。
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

        #region Component Designer generated code
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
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
        #endregion

        private void InitializeCategories()
        {
            // Example: two functoid contexts with three and five methods give two category bars,
            // one listing three buttons and one listing five.
            for (int i = 0; i < collaboration.Context.FunctoidContexts.Count; i++)
            {
                IFunctoidContext functoidContext = collaboration.Context.FunctoidContexts[i];

                GroupView groupView = new GroupView();

                groupView.IntegratedScrolling = true;
                groupView.Enabled = true;

                SetGroupViewDesign(groupView);

                groupView.MouseDown += new MouseEventHandler(groupView_MouseDown);
                groupView.Invalidated += new InvalidateEventHandler(groupView_Invalidated);

                GroupBarItem categoryItem = new GroupBarItem();

                //
                // Add Group Bar Item
                // (GroupBario.ItemCollection will do the association 
                // between the GroupBar and items)
                //
                categories.Controls.Add(groupView);
                categories.GroupBarItems.Add(categoryItem);
                groupView.IntegratedScrolling = true;
                groupView.Enabled = true;
                categoryItem.Text = functoidContext.DisplayName;
                // Client links the GroupView to its bar item, so choosing a category shows that
                // category's method list.
                categoryItem.Client = groupView;

                for (int j = 0; j < functoidContext.IntegrationMethodContexts.Count; j++)
                {
                    IIntegrationMethodContext integrationMethodContext = functoidContext.IntegrationMethodContexts[j];

                    GroupViewItem item = new GroupViewItem();
                    // The method context kept in Tag is what both mouse and tooltip handlers turn
                    // back into code.
                    item.Tag = integrationMethodContext;
                    item.Text = integrationMethodContext.DisplayName;

                    groupView.GroupViewItems.Add(item);
                }
            }
        }

        private void groupView_MouseDown(object sender, MouseEventArgs e)
        {
            string text;
            GroupView groupView = (GroupView)sender;

            // HighlightedItem is the item under the pointer, or negative when there is none; the
            // count check keeps a stale index from reading past the items.
            int currentItemIndex = groupView.HighlightedItem;
            if (currentItemIndex >= 0 && groupView.GroupViewItems.Count > currentItemIndex)
            {
                GroupViewItem item = groupView.GroupViewItems[currentItemIndex];
                if (item != null)
                {
                    text = config.CodeFactory.GenerateCodeFromMethodContext(item.Tag as IIntegrationMethodContext, config.CodeLanguage);

                    // DoDragDrop returns only after the drop ends; Copy leaves the toolbox item in
                    // place while the target receives the code text.
                    DoDragDrop(new DataObject(DataFormats.Text, text), DragDropEffects.Copy);
                    // Clears the selection so the pressed button does not stay shown as selected
                    // after the drag.
                    groupView.SelectedItem = -1;
                }
            }
        }

        private void groupView_Invalidated(object sender, InvalidateEventArgs e)
        {
            // Invalidation happens as the highlight moves, so the tooltip follows the item under
            // the pointer; with nothing highlighted, every tooltip is removed.
            if (((GroupView)sender).HighlightedItem >= 0)
            {
                string text;

                GroupView groupView = (GroupView)sender;
                GroupViewItem item = groupView.GroupViewItems[groupView.HighlightedItem];

                text = config.CodeFactory.GenerateCodeFromMethodContext(item.Tag as IIntegrationMethodContext, config.CodeLanguage);
                // Example: for a method whose generated code is one call, the tip reads that call,
                // a blank line, then the description.
                text = text + "\n\n" + ((IIntegrationMethodContext)item.Tag).Description;

                // ShowAlways lets the tip appear even when the containing form is not the active
                // window.
                toolTip.ShowAlways = true;
                toolTip.Active = true;
                toolTip.SetToolTip(groupView, text);
            }
            else
                toolTip.RemoveAll();
        }
        
        /// <summary>
        /// 刷新Functoids
        /// </summary>
        public void RefreshFunctoids()
        {
            // Rebuilds from whatever FunctoidContexts now holds, so changes to the context show up
            // only after this call.
            categories.GroupBarItems.Clear();
            InitializeCategories();
        }
        
        private void SetGroupViewDesign(GroupView groupView)
		{
			// Every highlight, selecting and selected color is navy, so item states are told apart
			// mainly by the one-pixel selecting offsets below.
			groupView.SmallImageView = true;
			groupView.ButtonView = true;
			groupView.FlowView = false;
			groupView.FlatLook = false;
			groupView.BackColor = System.Drawing.SystemColors.ControlLight;
			groupView.ForeColor = System.Drawing.SystemColors.ControlText;
			groupView.HighlightItemColor = System.Drawing.Color.Navy;
			groupView.HighlightTextColor = System.Drawing.Color.Navy;
			groupView.SelectingItemColor = System.Drawing.Color.Navy;
			groupView.SelectingTextColor = System.Drawing.Color.Navy;
			groupView.SelectedItemColor = System.Drawing.Color.Navy;
			groupView.SelectedTextColor = System.Drawing.Color.Navy;
			groupView.SelectedHighlightItemColor = System.Drawing.Color.Navy;
			groupView.SelectedHighlightTextColor = System.Drawing.Color.Navy;
			groupView.ImageSpacing = 2;
			groupView.ItemXSpacing = 8;
			groupView.ItemYSpacing = 5;
			groupView.ClipSelectionBounds = false;
			groupView.HighlightImage = false;
			groupView.HighlightText = false;
			groupView.TextUnderline = true;
			groupView.TextWrap = true;
			groupView.HighlightImageOffset = System.Drawing.Point.Empty;
			groupView.SelectingImageOffset = new System.Drawing.Point(1, 1);
			groupView.SelectingTextOffset = new System.Drawing.Point(1, 1);
			groupView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		}
    }
}
