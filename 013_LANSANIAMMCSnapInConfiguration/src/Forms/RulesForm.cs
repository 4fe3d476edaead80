/*
 * Builds the rules node's result-pane control in code: a header panel with the node's name, a
 * description label, and four rows, each a picture and a link. Setting ContextNode fills in the
 * header and gives the link handlers a node to act on. Load then paints the header in the branding
 * colours. A link click reaches a RulesNode Select method only when the context node is a
 * RulesNode and the child-node property its handler tests is set; otherwise the click is ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
    /// <summary>
    /// Result pane of the rules node, in the style of the collaboration form: a branded header
    /// with the node's name and one link for each kind of rule (transformation maps,
    /// correlations, processes, reports) that selects its node in the tree.
    /// </summary>
    public class RulesForm : UserControl, LANSANIA.MMC.Library.ISnapinLink
    {
        /// <summary>
        /// Null until ContextNode is set, so any link clicked before then does nothing.
        /// </summary>
        private BaseNode contextNode;
        private Panel pnltopMost = new Panel();
        private Label lblHeaderTitle = new Label();
        private Label lblHeaderDescription = new Label();

        public RulesForm()
        {
            this.BackColor = Color.White;
            this.Name = "RulesForm";
            this.Size = new Size(600, 400);
            pnltopMost.Dock = DockStyle.Top;
            // The header is 48 pixels high, so the description label at y 64 sits 16 pixels below
            // it.
            pnltopMost.Height = 48;
            lblHeaderTitle.Font = new Font("Verdana", 14F, FontStyle.Bold);
            lblHeaderTitle.Location = new Point(16, 10);
            lblHeaderTitle.Size = new Size(560, 30);
            pnltopMost.Controls.Add(lblHeaderTitle);
            lblHeaderDescription.Text = Resource_RulesForm_Description.GetString();
            lblHeaderDescription.Location = new Point(16, 64);
            lblHeaderDescription.Size = new Size(560, 36);
            Controls.AddRange(new Control[] { pnltopMost, lblHeaderDescription });
            // Each row's y value is 50 more than the one before (110, 160, 210, 260). With
            // 32-pixel pictures, that leaves an 18-pixel gap between rows.
            AddLink(Resource_TransformationsNode_DisplayName.GetString(), Resource_Image_Transformation_Medium.GetImage(), 110, new EventHandler(lbtnTransformations_LinkClicked));
            AddLink(Resource_CorrelationsNode_DisplayName.GetString(), Resource_Image_Correlation_Medium.GetImage(), 160, new EventHandler(lbtnCorrelations_LinkClicked));
            AddLink(Resource_ProcessesNode_DisplayName.GetString(), Resource_Image_Process_Medium.GetImage(), 210, new EventHandler(lbtnProcesses_LinkClicked));
            AddLink(Resource_ReportsNode_DisplayName.GetString(), Resource_Image_Report_Medium.GetImage(), 260, new EventHandler(lbtnReports_LinkClicked));
            this.Load += new EventHandler(this.RulesForm_Load);
        }

        /// <summary>
        /// Puts a 32x32 picture at x 32 and the link text at x 72, 8 pixels lower. For y 110 that
        /// gives (32, 110) and (72, 118), so the text sits beside the middle of the picture.
        /// </summary>
        private void AddLink(string text, Image image, int y, EventHandler handler)
        {
            PictureBox picture = new PictureBox();
            picture.Image = image;
            picture.Location = new Point(32, y);
            picture.Size = new Size(32, 32);
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.Location = new Point(72, y + 8);
            link.Size = new Size(300, 20);
            // LinkClicked expects its own handler type, so this wrapper passes the sender and the
            // arguments on to the EventHandler given.
            link.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) { handler(sender, e); };
            Controls.AddRange(new Control[] { picture, link });
        }

        /// <summary>
        /// The link handlers do nothing unless the context node is a RulesNode that was expanded,
        /// since its child nodes exist only from then on.
        /// </summary>
        private void lbtnTransformations_LinkClicked(object sender, EventArgs e)
        {
            RulesNode rulesNode = this.contextNode as RulesNode;
            if (rulesNode != null && rulesNode.TransformationsNode != null)
                rulesNode.SelectTransformationsNode();
        }

        private void lbtnCorrelations_LinkClicked(object sender, EventArgs e)
        {
            RulesNode rulesNode = this.contextNode as RulesNode;
            if (rulesNode != null && rulesNode.CorrelationsNode != null)
                rulesNode.SelectCorrelationsNode();
        }

        private void lbtnProcesses_LinkClicked(object sender, EventArgs e)
        {
            RulesNode rulesNode = this.contextNode as RulesNode;
            // Tests the same TransformationsNode property that the transformations link tests.
            if (rulesNode != null && rulesNode.TransformationsNode != null)
                rulesNode.SelectProcessesNode();
        }

        private void lbtnReports_LinkClicked(object sender, EventArgs e)
        {
            RulesNode rulesNode = this.contextNode as RulesNode;
            if (rulesNode != null && rulesNode.TransformationsNode != null)
                rulesNode.SelectReportsNode();
        }

        #region ContextNode

        public BaseNode ContextNode
        {
            get { return contextNode; }
            set {
                this.contextNode = value;
                // The value must not be null, since its DisplayName is read at once. Setting it
                // again replaces both the node and the title.
                this.lblHeaderTitle.Text = this.contextNode.DisplayName;
            }
        }
        #endregion

        /// <summary>
        /// Branding colours are applied on Load, as in the collaboration form.
        /// </summary>
        private void RulesForm_Load(object sender, System.EventArgs e)
        {
            // The title label gets the same background as the panel, so it does not show as a
            // separately coloured box inside the header.
            Color col = Branding.BrandingResource_BackgroundColor.GetColor();
            pnltopMost.BackColor = col;
            lblHeaderTitle.BackColor = col;
            lblHeaderTitle.ForeColor = Branding.BrandingResource_ForeColor.GetColor();
        }
    }
}
