/*
 * Shows a window with one tab per collaboration the server reports, each holding a
 * CollaborationControl, or a single error tab with a label when the server check fails. Show picks
 * the starter and calls Initialize, which rebuilds the tabs and starts a background refresh
 * thread. While the refresh flag is set, that thread refreshes the controls on visible tabs
 * through Invoke every 30 seconds, and F5 does the same refresh at once on the UI thread. Closing
 * the form clears the flag and the starter's form reference, and the Advanced button launches the
 * configured console file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Systray.Resources;

namespace LANSANIA.Systray
{
	public class SystrayForm : Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.ComponentModel.Container components = null;
		private TabPage tabPage;
		private Label labelNoAISServer;
		private Button btn_Advanced;
		public SystrayStarter systrayStarter;
		internal Thread backgroundProcess;
		/// <summary>
		/// Read by the refresh loop on each pass and cleared on close; the loop sees the change
		/// only after its current sleep, so it can run up to 30 s longer.
		/// </summary>
		private bool backgroundProcessEnabled;
		/// <summary>
		/// Milliseconds slept before each refresh pass, so the first refresh comes 30 s after the
		/// thread starts.
		/// </summary>
		private int backgroundThreadSleep = 30000;

		// Methods
		public SystrayForm()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager manager = new ComponentResourceManager(typeof(SystrayForm));
			this.tabControl = new TabControl();
			this.tabPage = new TabPage();
			this.labelNoAISServer = new Label();
			this.btn_Advanced = new Button();
			this.tabControl.SuspendLayout();
			this.tabPage.SuspendLayout();
			base.SuspendLayout();
			manager.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPage);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabPage.Controls.Add(this.labelNoAISServer);
			manager.ApplyResources(this.tabPage, "tabPage");
			this.tabPage.Name = "tabPage";
			this.labelNoAISServer.BackColor = SystemColors.ControlLight;
			manager.ApplyResources(this.labelNoAISServer, "labelNoAISServer");
			this.labelNoAISServer.FlatStyle = FlatStyle.System;
			this.labelNoAISServer.Name = "labelNoAISServer";
			manager.ApplyResources(this.btn_Advanced, "btn_Advanced");
			this.btn_Advanced.Name = "btn_Advanced";
			this.btn_Advanced.Click += new EventHandler(this.btnAdvanced_Click);
			manager.ApplyResources(this, "$this");
			this.BackColor = SystemColors.Control;
			this.Controls.Add(this.btn_Advanced);
			this.Controls.Add(this.tabControl);
			base.HelpButton = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SystrayForm";
			base.TransparencyKey = Color.Blue;
			base.Closed += new EventHandler(this.SystrayForm_Closed);
			base.HelpRequested += new HelpEventHandler(this.SystrayForm_HelpRequested);
			base.Load += new EventHandler(this.SystrayForm_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPage.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public void Show(SystrayStarter systrayStarter)
		{
			// A starter already held is kept while its server still answers; only when none is
			// held or its check fails is the passed one taken.
			if ((this.systrayStarter == null) || !this.systrayStarter.ServerHandler.CheckServer(false))
			{
				this.systrayStarter = systrayStarter;
			}
			this.Initialize();
			// The window stays hidden when serverState is 0, even though the tabs were just
			// rebuilt.
			if (systrayStarter.ServerHandler.serverState != 0)
			{
				base.Show();
			}
		}

		public void ShowTabControl(string collaborationName)
		{
			IEnumerator enumerator = this.tabControl.TabPages.GetEnumerator();
			// Compares each tab's text, which Initialize sets to the display name; with several
			// matches the last one ends up selected, with none the selection stays as it was.
			while (enumerator.MoveNext())
			{	if (((TabPage) enumerator.Current).Text == collaborationName)
				{	this.tabControl.SelectedTab = ((TabPage) enumerator.Current);	}		}		}

		public void Initialize()
		{
			string errorMessage = "";
			this.tabControl.TabPages.Clear();
			// Tabs are cleared first, so each call rebuilds them from scratch; the first
			// collaboration entry alone decides between real tabs and the error tab.
			if (this.systrayStarter.ServerHandler.CheckServer(false, errorMessage) && (this.systrayStarter.ServerHandler.ServerInfo.CollaborationReferenceInfos[0].CollaborationInfo != null))
			{
				// A failing collaboration is logged and skipped so the others still get tabs. The
				// refresh thread starts after the loop even if no tab was added, unless one already runs.
				foreach (CollaborationReferenceInfo info in this.systrayStarter.ServerHandler.ServerInfo.CollaborationReferenceInfos)
				{	try
					{
						// The tab is titled with the display name, while the control is
						// initialized with the collaboration's Name.
						TabPage page = new TabPage(info.CollaborationInfo.DisplayName);
						CollaborationControl control = new CollaborationControl();
						control.Initialize(this.systrayStarter, info.CollaborationInfo.Name);
						page.Controls.Add(control);
						control.Dock = DockStyle.Fill;
						// In the failure branch the label is moved into a new error tab. F5 in
						// ProcessCmdKey refreshes only controls whose type name equals
						// CollaborationControl exactly; on failure it logs and refreshes the
						// starter. It returns true so the key goes no further.
						this.tabControl.TabPages.Add(page);					}					catch (Exception exception)					{						systrayStarter.ServerHandler.LogError(exception, EventLogEntryType.Error);					}				}				this.backgroundProcessEnabled = true;				if ((this.backgroundProcess == null) || !this.backgroundProcess.IsAlive)				{	this.StartBackgroundProcess();	}			}			else			{				TabPage page2 = new TabPage(BrandingResource_Systray_SystrayForm_AISServerError.GetString());				page2.Text = BrandingResource_Systray_SystrayForm_AISServerError.GetString();				this.labelNoAISServer.Text = this.labelNoAISServer.Text + Environment.NewLine + errorMessage;				this.labelNoAISServer.Dock = DockStyle.Fill;				page2.Controls.Add(this.labelNoAISServer);				this.tabControl.TabPages.Add(page2);				this.tabControl.BringToFront();         }         }		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)		{			if (keyData == Keys.F5)			{				try				{					this.Cursor = Cursors.WaitCursor;					foreach (TabPage tabPage in this.tabControl.TabPages)					{						if (tabPage.Visible)						{							foreach (Control control in tabPage.Controls)							{								if (control.GetType().FullName == typeof(CollaborationControl).FullName)								{	control.Refresh();	}							}						}					}					this.Cursor = Cursors.Default;				}				catch (Exception exception)				{					this.systrayStarter.ServerHandler.LogError(exception, EventLogEntryType.Error);					this.systrayStarter.Refresh();				}				return true;			}			return base.ProcessCmdKey(ref msg, keyData);		}

		// Event handlers
		private void SystrayForm_Closed(object sender, EventArgs e)
		{
			// Drops the starter's reference to this form once it has closed, and ends its refresh thread.
			this.systrayStarter.form = null;
			this.backgroundProcessEnabled = false;
		}

		private void SystrayForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this, "../doc/Manager.chm");
		}

		private void btnAdvanced_Click(object sender, EventArgs e)
		{
			// The directory is checked before the file, so a path such as C:\Tools\x.msc with no
			// C:\Tools gives the directory message, and only an existing directory without x.msc
			// gives the file message.
			string filename = this.systrayStarter.ServerHandler.systrayConfig.MMCPath;
			if (!Directory.Exists(Path.GetDirectoryName(filename)))
			{
				MessageBox.Show(this, string.Format(Res.GetString("DirectoryNotExists"), Path.GetDirectoryName(filename)), Res.GetString("DirectoryNotExists.caption"), MessageBoxButtons.OK);
			}
			else if (!File.Exists(filename))
			{
				MessageBox.Show(this, string.Format(Res.GetString("FileNotExists"), filename), Res.GetString("FileNotExists.caption"), MessageBoxButtons.OK);
			}
			else
			{
				Process.Start(filename);
			}
		}

		private void StartBackgroundProcess()
		{
			// The thread is a background thread, so it does not keep the process alive, and a
			// failure to start it is logged and shown. Its loop sleeps, checks the server,
			// refreshes matching controls on visible tabs via Invoke, logs any error and resets
			// the cursor in finally.
			try
			{	this.backgroundProcess = new Thread(new ThreadStart(this.threadBackgroundProcessCall));				this.backgroundProcess.Name = "SytrayFormBackgroundThread";				this.backgroundProcess.IsBackground = true;				this.backgroundProcess.Start();			}			catch (Exception exception)			{				this.systrayStarter.ServerHandler.LogError(exception, EventLogEntryType.Error);				MessageBox.Show(exception.Message, Res.GetString("BackgroundProcess", this), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);			}		}		private void threadBackgroundProcessCall()		{			string errorMessage = "";			while (this.backgroundProcessEnabled)			{				Thread.Sleep(this.backgroundThreadSleep);				try				{					try					{						this.Cursor = Cursors.WaitCursor;						if (this.systrayStarter.ServerHandler.CheckServer(false, errorMessage))						{							foreach (TabPage tabPage in this.tabControl.TabPages)							{								if (tabPage.Visible)								{									foreach (Control control in tabPage.Controls)									{										if (control.GetType().FullName == typeof(CollaborationControl).FullName)										{	control.Invoke((MethodInvoker)control.Refresh);	}									}								}							}						}					}					catch (Exception exception)					{						this.systrayStarter.ServerHandler.LogError(exception, EventLogEntryType.Error);					}				}				finally				{	this.Cursor = Cursors.Default;	}			}		}

		/// <summary>
		/// Replaces the title, label text and icon applied from resources with the branding values.
		/// </summary>
		private void SystrayForm_Load(object sender, EventArgs e)
		{            Text = BrandingResource_Systray_SystrayForm_Text.GetString();            labelNoAISServer.Text = BrandingResource_Systray_SystrayForm_Disconnected.GetString();            Icon = BrandingResource_Icon_App_Medium.GetIcon();         }
	}}
