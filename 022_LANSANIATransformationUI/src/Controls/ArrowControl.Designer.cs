using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.CompilerServices;

namespace LANSANIA.Transformation.UI.Controls
{
    /// <summary>
    /// Summary description for ArrowControl.
    /// </summary>
    internal class ArrowControl : UserControl
    {
        private ArrowPanel panel1;
        private PictureBox pictureBox;
        private ImageList arrowImages;
        private IContainer components;
        private ToolTip toolTip;
        // start index of imagelist to show
        private int currentIndex;

        public event EventHandler ButtonClicked;
        public event MouseEventHandler ButtonRightClicked;
        
        public ArrowControl()
        {
            // Required by the Windows Form Designer
            this.InitializeComponent();
            // tooltip stuff
            toolTip = new ToolTip(components);
            toolTip.ShowAlways = true;

            // register for parent events
            this.panel1.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            this.panel1.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            this.panel1.MouseUp += new MouseEventHandler(panel1_MouseUp);
            // required for pictureboy to keep parent behaviour
            this.pictureBox.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            this.pictureBox.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
        }

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof (ArrowControl));

            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new LANSANIA.Transformation.UI.Controls.ArrowPanel();
            this.arrowImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(208, 64);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(39, 28);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.pictureBox.Click += new EventHandler(pictureBox_Click);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // panel1
            // 
            this.panel1.ArrowHeadHeight = 15;
            this.panel1.ArrowHeadWidth = 10;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.FirstPartColor = System.Drawing.Color.FromArgb(98, 111, 181);
            this.panel1.FirstPartDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.panel1.FirstPartLineThickness = 1;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.SecondPartColor = System.Drawing.Color.FromArgb(98, 111, 181);
            this.panel1.SecondPartDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.panel1.SecondPartLineThickness = 1;
            this.panel1.Size = new System.Drawing.Size(520, 160);
            this.panel1.TabIndex = 0;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // arrowImages
            // 
            this.arrowImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("arrowImages.ImageStream")));
            this.arrowImages.TransparentColor = System.Drawing.Color.Transparent;
            this.arrowImages.Images.SetKeyName(0, "");
            this.arrowImages.Images.SetKeyName(1, "");
            this.arrowImages.Images.SetKeyName(2, "");
            this.arrowImages.Images.SetKeyName(3, "");
            this.arrowImages.Images.SetKeyName(4, "");
            this.arrowImages.Images.SetKeyName(5, "");
            this.arrowImages.Images.SetKeyName(6, "functoidD.bmp");
            this.arrowImages.Images.SetKeyName(7, "functoid.bmp");
            // 
            // ArrowControl
            // 
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel1);
            this.Name = "ArrowControl";
            this.Size = new System.Drawing.Size(520, 160);
            this.Move += new System.EventHandler(this.panel1_Move);
            this.Resize += new System.EventHandler(this.panel1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Switch to equality image (very first)
        /// </summary>
        public void ShowEqualityIcon()
        {
            currentIndex = 2;
            pictureBox.Image = arrowImages.Images[currentIndex + 1];
        }

        /// <summary>
        /// Switch to code image (sec first)
        /// </summary>
        public void ShowCodeIcon()
        {
            currentIndex = 0;
            pictureBox.Image = arrowImages.Images[currentIndex + 1];
        }

        /// <summary>
        /// Switch to correlation image (sec first)
        /// </summary>
        public void ShowCorrelationIcon()
        {
            currentIndex = 4;
            pictureBox.Image = arrowImages.Images[currentIndex + 1];
        }

        /// <summary>
        /// Switch to functoid icon
        /// </summary>
        public void ShowFuctoidIcon()
        {
            currentIndex = 6;
            pictureBox.Image = arrowImages.Images[currentIndex + 1];
        }

        /// <summary>
        /// No or some sources
        /// </summary>
        public bool HasSources 
        {
            get
            {
                return panel1.FirstPartDashStyle == DashStyle.Solid;
            }
            set
            {
                if (value) 
                {
                    // HasSources
                    panel1.FirstPartDashStyle = DashStyle.Solid;
                    panel1.FirstPartColor = panel1.SecondPartColor;
                }
                else 
                {
                    // HasNoSources
                    panel1.FirstPartDashStyle = DashStyle.Dash;
                    panel1.FirstPartColor = Color.Gray;
                }

                panel1.Invalidate();
            }
        }

        /// <summary>
        /// Is picturebox visible or not?
        /// </summary>
        public bool ShowButton
        {
            get 
            {
                return pictureBox.Visible;
            }
            set 
            {
                pictureBox.Visible = value;
            }
        }

        /// <summary>
        /// Set tool tip
        /// </summary>
        /// <param name="text"></param>
        public void UpdateToolTip(string text) 
        {
            toolTip.RemoveAll();
            toolTip.SetToolTip(pictureBox, text);
        }

        /// <summary>
        /// Grades pen linethickness with 1 or 2
        /// </summary>
        /// <param name="highlighted"></param>
        public void Highlight(bool highlighted) 
        {
            if (highlighted) 
            {
                panel1.FirstPartLineThickness = 2;
                panel1.SecondPartLineThickness = 2;
            }
            else 
            {
                panel1.FirstPartLineThickness = 1;
                panel1.SecondPartLineThickness = 1;
            }

            panel1.Invalidate();
        }

        private void panel1_Resize(object sender, System.EventArgs e)
        {
            UpdatePictureBoxLocation();
        }

        private void UpdatePictureBoxLocation()
        {
            pictureBox.Location = new Point((this.Width / 2) - ((pictureBox.Width / 2)), this.Height / 2 - (pictureBox.Height / 2) + 1);
        }

        private void panel1_Move(object sender, System.EventArgs e)
        {
            UpdatePictureBoxLocation();
        }


        #region Mouse events
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left && currentIndex != 2) // equality
            {
                pictureBox.Image = arrowImages.Images[currentIndex];
            }
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left  && currentIndex != 2) // equality
            {
                pictureBox.Image = arrowImages.Images[currentIndex+1];
                if(ButtonClicked!=null)
                {
                    ButtonClicked(this, EventArgs.Empty);
                }
            }

            if(e.Button == MouseButtons.Right)
            {
                if(ButtonRightClicked!=null) 
                {
                    ButtonRightClicked(pictureBox, e);
                }
                    
            }
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
        }



        private void panel1_MouseEnter(object sender, System.EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void panel1_MouseLeave(object sender, System.EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void panel1_Click(object sender, System.EventArgs e)
        {
            this.OnClick(e);
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }



        #endregion
    }
}
