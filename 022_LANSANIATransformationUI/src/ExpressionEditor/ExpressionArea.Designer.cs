using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
    partial class ExpressionArea
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.targetPanel = new System.Windows.Forms.Panel();
            this.expressionControl = new LANSANIA.Transformation.UI.ExpressionEditor.ExpressionControl();
            this.expressionDiagram = new LANSANIA.Transformation.UI.ExpressionEditor.ExpressionDiagram();
            this.SuspendLayout();
            // 
            // targetPanel
            // 
            this.targetPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetPanel.Location = new System.Drawing.Point(0, 0);
            this.targetPanel.Name = "targetPanel";
            this.targetPanel.Size = new System.Drawing.Size(10, 300);
            this.targetPanel.TabIndex = 0;
            // 
            // expressionControl
            // 
            this.expressionControl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(148)))), ((int)(((byte)(207)))));
            this.expressionControl.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.expressionControl.Caption = null;
            this.expressionControl.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.expressionControl.FillColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(230)))));
            this.expressionControl.LineThickness = 1;
            this.expressionControl.Location = new System.Drawing.Point(0, 0);
            this.expressionControl.Name = "expressionControl";
            this.expressionControl.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(148)))), ((int)(((byte)(207)))));
            this.expressionControl.SelectedFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(241)))), ((int)(((byte)(222)))));
            this.expressionControl.SelectedFillColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(200)))), ((int)(((byte)(154)))));
            this.expressionControl.Size = new System.Drawing.Size(150, ExpressionPanel.PanelHeight);
            this.expressionControl.TabIndex = 1;
            this.expressionControl.ToolTipText = null;
            // 
            // expressionDiagram
            // 
            this.expressionDiagram.AutoScroll = false;
            this.expressionDiagram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(235)))));
            this.expressionDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressionDiagram.Location = new System.Drawing.Point(100, 0);
            this.expressionDiagram.Name = "expressionDiagram";
            this.expressionDiagram.Size = new System.Drawing.Size(432, 381);
            this.expressionDiagram.TabIndex = 0;
            // 
            // ExpressionArea
            // 
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AutoScroll = true;
            this.targetPanel.Controls.Add(this.expressionControl);
            this.Controls.Add(this.expressionDiagram);
            this.Controls.Add(this.targetPanel);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
