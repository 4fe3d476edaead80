/*
 * A panel that shows an expression diagram, with an optional caption box docked on its left and
 * two short parallel lines drawn after it. Setting TargetCaption shows or hides that box and
 * resizes the left panel. After each diagram redraw, the scrollable extent is recomputed and the
 * selected panel is scrolled into view.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
    partial class ExpressionArea : Panel
    {
        private Panel targetPanel;
        private ExpressionDiagram expressionDiagram;
        private string targetCaption;
        private ExpressionControl expressionControl;

        public ExpressionArea()
        {
            InitializeComponent();

            // The caption box stays hidden until a non-empty caption is set through TargetCaption.
            expressionControl.Visible = false;
            targetPanel.BackColor = expressionDiagram.BackColor;
            targetPanel.Paint += new PaintEventHandler(targetPanel_Paint);
            expressionDiagram.DiagramRedrawn += new EventHandler(expressionDiagram_DiagramRedrawn);

        }

        public string TargetCaption
        {
            set { targetCaption = value; DrawTargetProperty(); }
        }

        public ExpressionDiagram Diagram
        {
            get { return expressionDiagram; }
        }

        private void expressionDiagram_DiagramRedrawn(object sender, EventArgs e)
        {
            // Scroll width is the left panel's width, plus ExpressionPanel.PanelWidth times the
            // parameter info's Width, plus DrawingOffset; scroll height follows the diagram's
            // DrawingHeight.
            this.AutoScrollMinSize 
                = new Size(targetPanel.Width + expressionDiagram.ExpressionParameterInfo.Width * ExpressionPanel.PanelWidth 
                    + Diagram.DrawingOffset, expressionDiagram.DrawingHeight);
            this.ScrollControlIntoView(Diagram.SelectedPanel);
        }

        private void targetPanel_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn without a caption, matching the hidden caption box.
            if (targetCaption == null || targetCaption.Length < 1)
            {
                return;
            }
            Pen linePen = new Pen(Color.FromArgb(98, 111, 181), 2);
            // Lines run from 9 to 30 pixels past the caption box, inside the 35 extra pixels
            // DrawTargetProperty adds. They sit at one third and two thirds of the panel height,
            // each moved 2 pixels inward.
            Point p1u = new Point(expressionControl.Width + 9, ExpressionPanel.PanelHeight / 3 + 2);
            Point p2u = new Point(expressionControl.Width + 30, ExpressionPanel.PanelHeight / 3 + 2);
            Point p1d = new Point(expressionControl.Width + 9, ExpressionPanel.PanelHeight / 3 * 2 - 2);
            Point p2d = new Point(expressionControl.Width + 30, ExpressionPanel.PanelHeight / 3 * 2 - 2);
            e.Graphics.DrawLine(linePen, p1u, p2u);
            e.Graphics.DrawLine(linePen, p1d, p2d);
        }

        private void DrawTargetProperty()
        {
            // A null or empty caption shrinks the left panel back to its 10-pixel width and
            // returns before the caption and tooltip are set.
            if (targetCaption == null || targetCaption.Length < 1)
            {
                expressionControl.Visible = false;
                targetPanel.Width = 10;
                return;
            }
            else
            {
                expressionControl.Visible = true;
                targetPanel.Width = expressionControl.Width + 35;
            }

            expressionControl.Caption = targetCaption;
            expressionControl.ToolTipText = targetCaption;
        }
    }
}
