using System;
using System.Net.Sockets;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Models;

using LANSANIA.Server.Definition.Toolkit;

using LANSANIA.Server.Definition.Models;

using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule
{
    /// <summary>
    /// Summary description for ScheduleProcessesPage.
    /// </summary>
    public class ScheduleProcessesPage : LANSANIA.MMC.Library.Forms.Wizard.WizardPageInterior
    {
        private System.Windows.Forms.ListView lvProcesses;
        private System.Windows.Forms.ColumnHeader clProcessDisplayName;
        private System.Windows.Forms.ColumnHeader clProcessDescription;
        private Button btnDown;
        private Button btnUp;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel collaborationModel;

        public ScheduleProcessesPage()
        {
            InitializeComponent();

            this.headerPicture.Image = Resource_Image_Schedule_Large.GetImage();
        }

        #region Overridden Base Class Members

        public override bool OnSetActive()
        {
            if(! base.OnSetActive()) return false;

            collaborationModel = base.Settings["CollaborationModel"] as CollaborationModel;
            if(base.Settings.ContainsKey("Processes"))
            {
                base.Settings.Remove("Processes");
            }
            else
            {
                this.lvProcesses.Items.Clear();
                try
                {
                    this.ListProcesses();

                    this.lvProcesses.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    int preferredWidth = this.lvProcesses.Width/2;
                    if(this.lvProcesses.Columns[0].Width > preferredWidth)
                    {
                        this.lvProcesses.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.None);
                        this.lvProcesses.Columns[0].Width = preferredWidth;
                    }
                }
                catch(SocketException)
                {
                    MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    base.SetWizardButtons(Library.Forms.Wizard.WizardButton.Cancel | Library.Forms.Wizard.WizardButton.Next_Disabled);
                    return false;
                }
            }

            base.SetWizardButtons(LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Back | (this.CheckEnabled(0) ? LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next : LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next_Disabled));
            return true;
        }

        protected override bool CheckEnabled()
        {
            return true;
        }

        #endregion

        protected bool CheckEnabled(int i)
        {
            if(i > 0) return true;
            if((this.lvProcesses.Items.Count > 0))
            {
                foreach(ListViewItem item in this.lvProcesses.Items)
                {
                    if((item.Checked == true) && (i >= 0)) return true;
                    if(item.Checked == true) i++;
                }
            }
            return false;
        }

        #region Methods

        private void ListProcesses()
        {
            try
            {
                this.lvProcesses.BeginUpdate();
                this.lvProcesses.Items.Clear();

                ListViewItem item;
                int i = 0;
                foreach(ProcessInfo info in (this.Settings["CollaborationModel"] as CollaborationModel).CollaborationInfo.ProcessInfos)
                {
                    if(ProcessInfoHelper.IsExecutableViaSchedule(info))
                    {
                        item = this.lvProcesses.Items.Add(info.DisplayName);
                        item.SubItems.Add(info.Description);
                        item.Tag = info;
                        item.Text = info.DisplayName;
                        i++;
                    }
                }

                if(this.lvProcesses.Items.Count > 0)
                {
                    this.lvProcesses.Items[0].Selected = false;
                    this.lvProcesses.Items[this.lvProcesses.Items.Count - 1].Selected = true;
                }
            }
            finally
            {
                this.lvProcesses.EndUpdate();
            }
        }

        #endregion

        #region Dispose Method

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public override string OnWizardNext()
        {
            ArrayList list = new ArrayList();
            base.Settings.Remove("Processes");
            base.Settings.Remove("ProcessesDisplay");
            foreach(ListViewItem item in this.lvProcesses.CheckedItems)
            {
                list.Add(((ProcessInfo) item.Tag).Name);
            }
            base.Settings.Add("Processes", list);

            list = new ArrayList();
            foreach(ListViewItem item in this.lvProcesses.CheckedItems)
            {
                list.Add(((ProcessInfo) item.Tag).DisplayName);
            }
            base.Settings.Add("ProcessesDisplay", list);

            return base.OnWizardNext();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleProcessesPage));
            this.lvProcesses = new System.Windows.Forms.ListView();
            this.clProcessDisplayName = new System.Windows.Forms.ColumnHeader();
            this.clProcessDescription = new System.Windows.Forms.ColumnHeader();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
            // 
            // headerPicture
            // 
            resources.ApplyResources(this.headerPicture, "headerPicture");
            // 
            // lvProcesses
            // 
            this.lvProcesses.CheckBoxes = true;
            this.lvProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clProcessDisplayName,
            this.clProcessDescription});
            resources.ApplyResources(this.lvProcesses, "lvProcesses");
            this.lvProcesses.FullRowSelect = true;
            this.lvProcesses.HideSelection = false;
            this.lvProcesses.MultiSelect = false;
            this.lvProcesses.Name = "lvProcesses";
            this.lvProcesses.UseCompatibleStateImageBehavior = false;
            this.lvProcesses.View = System.Windows.Forms.View.Details;
            this.lvProcesses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvProcesses_ItemCheck);
            // 
            // clProcessDisplayName
            // 
            resources.ApplyResources(this.clProcessDisplayName, "clProcessDisplayName");
            // 
            // clProcessDescription
            // 
            resources.ApplyResources(this.clProcessDescription, "clProcessDescription");
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ScheduleProcessesPage
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvProcesses);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            resources.ApplyResources(this, "$this");
            this.Name = "ScheduleProcessesPage";
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.btnUp, 0);
            this.Controls.SetChildIndex(this.btnDown, 0);
            this.Controls.SetChildIndex(this.lvProcesses, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Eventhandler for Controls [lvProcesses]

        private void btnDown_Click(object sender, EventArgs e)
        {

            ListViewItem item = null;
            if(this.lvProcesses.SelectedItems.Count > 0) item = this.lvProcesses.SelectedItems[0];
            if(item == null) return;

            int index = item.Index;
            if(index == this.lvProcesses.Items.Count - 1) return;

            this.lvProcesses.BeginUpdate();
            try
            {
                this.lvProcesses.Items[index].Remove();
                if(index == this.lvProcesses.Items.Count)
                {
                    this.lvProcesses.Items.Add(item);
                }
                else
                {
                    this.lvProcesses.Items.Insert(++index, item);
                }
                item.Selected = true;
            }
            finally
            {
                this.lvProcesses.EndUpdate();
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {

            ListViewItem item = null;
            if(this.lvProcesses.SelectedItems.Count > 0) item = this.lvProcesses.SelectedItems[0];
            if(item == null) return;

            int index = item.Index;
            if(index == 0) return;

            this.lvProcesses.BeginUpdate();
            try
            {
                this.lvProcesses.Items[index].Remove();
                this.lvProcesses.Items.Insert(--index, item);
                item.Selected = true;
            }
            finally
            {
                this.lvProcesses.EndUpdate();
            }
        }

        private void lvProcesses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int i = 0;
            if(e.CurrentValue != e.NewValue)
            {
                if((e.CurrentValue == CheckState.Unchecked) && (e.NewValue == CheckState.Checked)) i = +1;
                if((e.CurrentValue == CheckState.Checked) && (e.NewValue == CheckState.Unchecked)) i = -1;
            }
            base.SetWizardButtons(LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Back | (this.CheckEnabled(i) ? LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next : LANSANIA.MMC.Library.Forms.Wizard.WizardButton.Next_Disabled));
        }

        #endregion
    }
}
