using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace LANSANIA.Systray.Misc
{
	/// <summary>
	/// Creates a fading credits window.
	/// </summary>
	public class Team : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RichTextBox TeamBox;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Timer timer1;
		#endregion

		#region Private Vars
		private System.ComponentModel.IContainer components;
		private ResourceManager resources;
		private Thread fader;
		private Thread scroller;

		double m_dblOpacityIncrement = .05, m_dblOpacityDecrement = .08;
		bool fading = true;
		#endregion

		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public Team()
		{
			this.resources = new ResourceManager(typeof(Team));
			// Starts fully transparent so the fader thread can raise the opacity from 0.
			this.Opacity = 0;
	
			InitializeComponent();

			// Fading in adds 0.05 every 15 ms, which is about 20 steps, or 0.3 s, to full opacity.
			// Invoke throws once the window is closed during a fade; the fade then just ends.
			fader = new Thread(delegate() { try { Fade(); } catch (InvalidOperationException) { } });
            SuspendLayout();
			TeamBox.ReadOnly = false;
			TeamBox.Rtf = resources.GetString("TeamBox.rtf");
			TeamBox.ReadOnly = true;
			TeamBox.ResumeLayout();
			ResumeLayout(true);

			// Scrolling starts 4 s after construction. The tick stops the timer, so it runs only
			// once.
			timer1.Interval = 4000;
			// The fader sets the opacity through Invoke, which needs the window handle.
			CreateHandle();
			fader.Start();
			timer1.Start();
		}
		#endregion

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

		#region Windows Form Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Team));
			this.panel1 = new System.Windows.Forms.Panel();
			this.TeamBox = new System.Windows.Forms.RichTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.TeamBox);
			this.panel1.Location = new System.Drawing.Point(160, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(336, 312);
			this.panel1.TabIndex = 0;
			// 
			// TeamBox
			// 
			this.TeamBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.TeamBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TeamBox.CausesValidation = false;
			this.TeamBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.TeamBox.DetectUrls = false;
			this.TeamBox.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.TeamBox.ForeColor = System.Drawing.Color.Black;
			this.TeamBox.Location = new System.Drawing.Point(0, 0);
			this.TeamBox.Name = "TeamBox";
			this.TeamBox.ReadOnly = true;
			this.TeamBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.TeamBox.Size = new System.Drawing.Size(336, 650);
			this.TeamBox.TabIndex = 0;
			this.TeamBox.Text = "";
			this.TeamBox.Enter += new System.EventHandler(this.Team_Enter);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(712, 208);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 312);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Team
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(490, 312);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Team";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Integration Services - Credits";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Team_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		// Moves the content of TeamBox up one pixel at a time every 18 ms
		private void moveTeam()
		{
			int teamStart;	// Initial location, where the start of the TeamBox is placed when it is initially displayed
			int teamX;		// Init x
			int teamEnd;	// Length of the rtfbox, also where the TeamBox must end
			int i;
			int x;

			teamStart =	this.TeamBox.Location.Y;						// Get rtfbox x,y-coordinates
			teamX =		this.TeamBox.Location.X;
			teamEnd =	this.TeamBox.Height;							// Get the length of the rtfbox ie where the box must end

			// Moves up one pixel per 18 ms until the box is fully above the panel. With Y 0 and
			// height 650, that is 650 steps, about 11.7 s.
			for (i=teamStart; i>-teamEnd; i--)							// First get every line out of the panel, moving it up from the initial starting position	
			{
				this.Invoke((MethodInvoker)delegate { this.TeamBox.Location = new System.Drawing.Point(teamX,i); });	// Move the TeamBox up by setting the Point
				System.Threading.Thread.Sleep(18);							// Time to sleep in ms
				this.Invoke((MethodInvoker)delegate { this.TeamBox.Refresh(); });	// Forces a repaint of the whole control,  works with rtfbox
			}

			// Restarts 10 px above the panel bottom, at 312 - 10 = 302, then rises 302 steps,
			// about 5.4 s, back to Y 0. After that the scroll ends.
			this.Invoke((MethodInvoker)delegate { this.TeamBox.Location = new System.Drawing.Point(teamX, this.panel1.Height-10); });		// Put the TeamBox just above the bottom edge of the panel	
			this.Invoke((MethodInvoker)delegate { this.TeamBox.Refresh(); });					// Forces a repaint of the whole control,  works with rtfbox

			for (x=this.TeamBox.Location.Y; x>0; x--)											// Move every line in the TeamBox into the panel, moving it up
			{
				this.Invoke((MethodInvoker)delegate { this.TeamBox.Location = new System.Drawing.Point(teamX,x); });	// Move the TeamBox up by setting the Point
				System.Threading.Thread.Sleep(18);												// Time to sleep in ms
				this.Invoke((MethodInvoker)delegate { this.TeamBox.Refresh(); });				// Forces a repaint of the whole control,  works with rtfbox
			}
		} // moveTeam

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			
			// Invoke throws once the window is closed during the scroll; the scroll then just ends.
			scroller = new Thread (delegate() { try { moveTeam(); } catch (InvalidOperationException) { } });   // Create a new instance

			scroller.IsBackground = true;
			scroller.SetApartmentState(ApartmentState.STA);
			scroller.Start();                                    // Start thread

		} // timer1_Tick
		
		private void Team_Enter(object sender, System.EventArgs e)
		{
			// button1 sits at X 712, outside the 490 px client area, so focus leaves the text box
			// without a visible target.
			this.button1.Focus();
		}

		#region Private Methods
		private void Fade()
		{
			// The lock keeps a fade-out from running alongside a fade-in that is still going.
			lock(this)
			{
				fading = true;
				while(fading)
				{
					Thread.Sleep(15);

					// The sign of the increment sets the direction. Closing makes it -0.08, so
					// fading out from 1 takes 13 steps.
					if(m_dblOpacityIncrement > 0)
					{
						if(this.Opacity < 1)
							this.Invoke((MethodInvoker)delegate { this.Opacity += m_dblOpacityIncrement; });
						else
							fading = false;
					}
					else
					{
						if(this.Opacity > 0)
							this.Invoke((MethodInvoker)delegate { this.Opacity += m_dblOpacityIncrement; });
						else
							fading = false;
					}
				}
			}
		}

		private void Team_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.fader.IsAlive)
			{
				this.fader = null;
				Thread.Sleep(500);
			}
			// The closing handler waits until the fade-out thread ends, so the form only closes
			// once it is invisible. Meanwhile it handles the messages that carry the fader's opacity steps.
			m_dblOpacityIncrement = -m_dblOpacityDecrement;
			fader = new Thread(delegate() { try { Fade(); } catch (InvalidOperationException) { } });
			fader.Start();

			do
			{	Application.DoEvents();	}
			while (fader.IsAlive);
			this.fader = null;
			this.scroller = null;
		}
		#endregion

	}
}
