/*
 * A user control that shows a header and three links, each link asking the current
 * CollaborationNode to select its applications, rules or activities node. The ContextNode setter
 * stores the node and copies its DisplayName into the header title. The Load handler then replaces
 * the header colours and images with branding resources. Almost every panel, label and picture
 * routes its Click to one handler, which moves focus to btnNeededToHaveSomethingSelected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
    public class CollaborationForm : UserControl, LANSANIA.MMC.Library.ISnapinLink
    {
        /// <summary>
        /// Node assigned through ContextNode. It is null until assigned, and the link handlers act
        /// only when it is a CollaborationNode.
        /// </summary>
        private BaseNode contextNode;
        private Panel panel3;
        private Label lblHeaderDescription;
        private Panel pnltopMost;
        private Label lblHeaderTitle;
        private Panel panel1;
        private Panel panel2;
        private Panel panel4;
        private Label lblActivities;
        private PictureBox picActivities;
        private PictureBox picRules;
        private PictureBox picApplications;
        private Label lblApplications;
        private Label lblRules;
        private LinkLabel lbtnApplications;
        private LinkLabel lbtnRules;
        private LinkLabel lbtnActivities;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        /// <summary>
        /// Receives focus whenever the background, a label, a picture or a link is clicked, because
        /// all of their Click events are wired to btnNeededToHaveSomethingSelected_Click.
        /// </summary>
        private Button btnNeededToHaveSomethingSelected;
        private System.ComponentModel.Container components = null;

        public CollaborationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose (disposing true), then lets
        /// the base class release the control itself.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Text, positions, sizes and images are read from the form's resource file through
        /// ApplyResources, keyed by each control's name. Layout is suspended for the whole build
        /// and resumed at the end so the controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollaborationForm));
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblApplications = new System.Windows.Forms.Label();
            this.lblRules = new System.Windows.Forms.Label();
            this.lbtnRules = new System.Windows.Forms.LinkLabel();
            this.lbtnActivities = new System.Windows.Forms.LinkLabel();
            this.lbtnApplications = new System.Windows.Forms.LinkLabel();
            this.lblActivities = new System.Windows.Forms.Label();
            this.picActivities = new System.Windows.Forms.PictureBox();
            this.picRules = new System.Windows.Forms.PictureBox();
            this.picApplications = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnNeededToHaveSomethingSelected = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHeaderDescription = new System.Windows.Forms.Label();
            this.pnltopMost = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblHeaderTitle = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picActivities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApplications)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnltopMost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.pnltopMost);
            this.panel3.Name = "panel3";
            this.panel3.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.lblApplications);
            this.panel4.Controls.Add(this.lblRules);
            this.panel4.Controls.Add(this.lbtnRules);
            this.panel4.Controls.Add(this.lbtnActivities);
            this.panel4.Controls.Add(this.lbtnApplications);
            this.panel4.Controls.Add(this.lblActivities);
            this.panel4.Controls.Add(this.picActivities);
            this.panel4.Controls.Add(this.picRules);
            this.panel4.Controls.Add(this.picApplications);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // lblApplications
            // 
            this.lblApplications.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblApplications, "lblApplications");
            this.lblApplications.Name = "lblApplications";
            this.lblApplications.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // lblRules
            // 
            this.lblRules.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblRules, "lblRules");
            this.lblRules.Name = "lblRules";
            this.lblRules.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // lbtnRules
            // 
            resources.ApplyResources(this.lbtnRules, "lbtnRules");
            this.lbtnRules.BackColor = System.Drawing.Color.White;
            this.lbtnRules.Name = "lbtnRules";
            this.lbtnRules.TabStop = true;
            this.lbtnRules.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            this.lbtnRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnRules_LinkClicked);
            // 
            // lbtnActivities
            // 
            resources.ApplyResources(this.lbtnActivities, "lbtnActivities");
            this.lbtnActivities.BackColor = System.Drawing.Color.White;
            this.lbtnActivities.Name = "lbtnActivities";
            this.lbtnActivities.TabStop = true;
            this.lbtnActivities.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            this.lbtnActivities.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnActivities_LinkClicked);
            // 
            // lbtnApplications
            // 
            resources.ApplyResources(this.lbtnApplications, "lbtnApplications");
            this.lbtnApplications.BackColor = System.Drawing.Color.White;
            this.lbtnApplications.Name = "lbtnApplications";
            this.lbtnApplications.TabStop = true;
            this.lbtnApplications.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            this.lbtnApplications.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnApplications_LinkClicked);
            // 
            // lblActivities
            // 
            this.lblActivities.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblActivities, "lblActivities");
            this.lblActivities.Name = "lblActivities";
            this.lblActivities.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // picActivities
            // 
            this.picActivities.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.picActivities, "picActivities");
            this.picActivities.Name = "picActivities";
            this.picActivities.TabStop = false;
            this.picActivities.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // picRules
            // 
            this.picRules.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.picRules, "picRules");
            this.picRules.Name = "picRules";
            this.picRules.TabStop = false;
            this.picRules.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // picApplications
            // 
            this.picApplications.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.picApplications, "picApplications");
            this.picApplications.Name = "picApplications";
            this.picApplications.TabStop = false;
            this.picApplications.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnNeededToHaveSomethingSelected);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblHeaderDescription);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // btnNeededToHaveSomethingSelected
            // 
            resources.ApplyResources(this.btnNeededToHaveSomethingSelected, "btnNeededToHaveSomethingSelected");
            this.btnNeededToHaveSomethingSelected.Name = "btnNeededToHaveSomethingSelected";
            this.btnNeededToHaveSomethingSelected.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // lblHeaderDescription
            // 
            this.lblHeaderDescription.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblHeaderDescription, "lblHeaderDescription");
            this.lblHeaderDescription.Name = "lblHeaderDescription";
            this.lblHeaderDescription.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // pnltopMost
            // 
            this.pnltopMost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(206)))), ((int)(((byte)(226)))));
            this.pnltopMost.Controls.Add(this.pictureBox4);
            this.pnltopMost.Controls.Add(this.pictureBox3);
            this.pnltopMost.Controls.Add(this.lblHeaderTitle);
            resources.ApplyResources(this.pnltopMost, "pnltopMost");
            this.pnltopMost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pnltopMost.Name = "pnltopMost";
            this.pnltopMost.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // lblHeaderTitle
            // 
            resources.ApplyResources(this.lblHeaderTitle, "lblHeaderTitle");
            this.lblHeaderTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(206)))), ((int)(((byte)(226)))));
            this.lblHeaderTitle.Name = "lblHeaderTitle";
            this.lblHeaderTitle.Click += new System.EventHandler(this.btnNeededToHaveSomethingSelected_Click);
            // 
            // CollaborationForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Name = "CollaborationForm";
            this.Load += new System.EventHandler(this.CollaborationForm_Load);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picActivities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApplications)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnltopMost.ResumeLayout(false);
            this.pnltopMost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        private void button1_Click(object sender, System.EventArgs e)
        {
        }


        private void lbtnApplications_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {

            // The 'as' cast gives null when no node has been assigned or the node is another kind,
            // and the click is then ignored. The rules and activities handlers follow the same
            // pattern.
            CollaborationNode collaborationNode = this.contextNode as CollaborationNode;

            if (collaborationNode != null)
            {
                collaborationNode.SelectApplicationsNode();
            }
        }

        private void lbtnRules_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            CollaborationNode collaborationNode = this.contextNode as CollaborationNode;

            if (collaborationNode != null)
            {
                collaborationNode.SelectRulesNode();
            }

        }

        private void lbtnActivities_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            CollaborationNode collaborationNode = this.contextNode as CollaborationNode;

            if (collaborationNode != null)
            {
                collaborationNode.SelectActivitiesNode();
            }
        }

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }


        private void btnNeededToHaveSomethingSelected_Click(object sender, System.EventArgs e)
        {
            // Select only moves keyboard focus to this button. Because every passive control's
            // Click is wired here, clicking anywhere on the form leaves focus on this button.
            btnNeededToHaveSomethingSelected.Select();
        }

        #region ContextNode

        public BaseNode ContextNode
        {
            get { return contextNode; }
            set {
                this.contextNode = value;
                // The value must be a non-null CollaborationNode. A different node type makes the
                // direct cast throw InvalidCastException, and null fails when DisplayName is read.
                this.lblHeaderTitle.Text = ((CollaborationNode)this.contextNode).DisplayName;
            }
        }
        #endregion
        /// <summary>
        /// Runs after InitializeComponent, so these branding colours override the designer colours
        /// of pnltopMost and lblHeaderTitle, and the two header pictures get their images here.
        /// </summary>
        private void CollaborationForm_Load(object sender, System.EventArgs e)
        {
            System.Drawing.Color col = Branding.BrandingResource_BackgroundColor.GetColor();
            pnltopMost.BackColor = col;
            lblHeaderTitle.BackColor = col;
            lblHeaderTitle.ForeColor = Branding.BrandingResource_ForeColor.GetColor();
            pictureBox3.Image = Branding.BrandingResource_FormView_AIS.GetImage();
            pictureBox4.Image = Branding.BrandingResource_FormView_Arrows.GetImage();
        }
    }
}
