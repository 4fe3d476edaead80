/*
 * Edits a ScheduleModel taken from the host page's Settings through Windows Forms controls, as
 * seconds-since-midnight times, a pause value, weekday flags and a recurrence kind. Assigning
 * PropertyPage hooks the host's init, apply, validate, cancel and page-changed events. onInitForm
 * copies the model into the controls, onValidate blocks a schedule with no weekday, and onApply
 * writes the controls back, using -1 for fields the chosen recurrence does not use. Each control
 * change handler calls page.ActivateApply, so PropertyPage must be set before controls raise
 * events, and onInitForm must run before onApply.
 */
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using System.Runtime.InteropServices;
using LANSANIA.Server.Definition;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Schedule
{
	[ComVisible(false)]
	public class SchedulePage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private System.ComponentModel.Container components = null;
		protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private System.Windows.Forms.Label lblEveryAnd;
		private System.Windows.Forms.RadioButton rbEvery;
		private System.Windows.Forms.RadioButton rbDaily;
		private System.Windows.Forms.RadioButton rbNotScheduled;
		private System.Windows.Forms.RadioButton rbAccordingSchedule;
		private System.Windows.Forms.Label lblXMinutesbetween;
		private System.Windows.Forms.Label lbOnDays;
		private System.Windows.Forms.DateTimePicker dtpDaily;
		private System.Windows.Forms.DateTimePicker dtpBetweenStart;
		private System.Windows.Forms.DateTimePicker dtpBetweenEnd;
		private NumericUpDown udPauseMinutes;
		private System.Windows.Forms.CheckBox cbWednesDay;
		private System.Windows.Forms.CheckBox cbThursday;
		private System.Windows.Forms.CheckBox cbFriday;
		private System.Windows.Forms.CheckBox cbSunday;
		private System.Windows.Forms.CheckBox cbMonday;
		private System.Windows.Forms.CheckBox cbThuesday;
		private System.Windows.Forms.CheckBox cbSaturday;
		private System.Windows.Forms.CheckBox cbEnabled;
		private System.Windows.Forms.GroupBox gbAccordingSchedule;

		/// <summary>
		/// Filled only by onInitForm; onApply and the init branches dereference it without a null
		/// check.
		/// </summary>
		private ScheduleModel scheduleModel;

		public SchedulePage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the controls.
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
			base.Dispose( disposing);
		}

		#region IPropertyPageContext Members

		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get
			{
				return page;
			}
			// Each assignment adds another set of subscriptions, so assigning twice makes every
			// handler run twice per event.
			set
			{
				page = value;

				page.OnApplyEvent += new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);
				page.OnCancelEvent += new EventHandler(onCancel);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
				page.OnPageChangedEvent += new EventHandler(onPageChanged);
			}
		}

		string IHelpProvider.GetHelpFile
		{
			get
			{
				// Requires page.BaseNode to implement IHelpNode; the as cast otherwise yields null
				// and the property access throws.
				return (page.BaseNode as IHelpNode).HelpFile;
			}
		}

		string IHelpProvider.GetHelpLink
		{
			get
			{
				return (page.BaseNode as IHelpNode).HelpLink;
			}
		}

		/// <summary>
		/// Initialisiert diese Formularseite mit Informationen aus dem Teilnehmer dieses
		/// Snap Ins.
		/// </summary>
		private void onInitForm(object sender, EventArgs e)
		{
			// The host must store a ScheduleModel under exactly this key, or every later line
			// fails on null.
			scheduleModel = page.Settings[ "ScheduleModel" ] as ScheduleModel;

			cbSunday.Checked = scheduleModel.ScheduleInfo.RunOnSunday;
			cbMonday.Checked = scheduleModel.ScheduleInfo.RunOnMonday;
			cbThuesday.Checked = scheduleModel.ScheduleInfo.RunOnTuesday;
			cbWednesDay.Checked = scheduleModel.ScheduleInfo.RunOnWednesday;
			cbThursday.Checked = scheduleModel.ScheduleInfo.RunOnThursday;
			cbFriday.Checked = scheduleModel.ScheduleInfo.RunOnFriday;
			cbSaturday.Checked = scheduleModel.ScheduleInfo.RunOnSaturday;

            // Recurrence is stored as an int; any value other than Every or Daily, including None,
            // falls to the not-scheduled branch.
            switch( ( RecurrenceType )scheduleModel.ScheduleInfo.Recurrence )
			{
                case RecurrenceType.Every:
					{
						// rbAccordingSchedule is checked before rbEvery because its handler checks
						// rbDaily when neither sub-option is set; setting rbEvery afterwards
						// overrides that default.
						rbAccordingSchedule.Checked = true;
						rbEvery.Checked = true;
						EnableControls( rbEvery );

						// Times are seconds after midnight added to today's date, so StartTime
						// 30600 shows as 08:30:00.
						dtpBetweenStart.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.StartTime );
						dtpBetweenEnd.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.EndTime );
						// No positive guard here, so PauseBetween must lie in the up-down's 1 to
						// 86399 range set in InitializeComponent, since NumericUpDown.Value throws
						// outside it.
						udPauseMinutes.Value = scheduleModel.ScheduleInfo.PauseBetween;
						cbEnabled.Checked = scheduleModel.ScheduleInfo.Enabled;
						break;
					}
                case RecurrenceType.Daily:
					{
						rbAccordingSchedule.Checked = true;
						rbDaily.Checked = true;
						EnableControls( rbDaily );
						// The guards skip the -1 placeholders onApply writes for Daily, which
						// would otherwise show as one second before midnight.
						if ( scheduleModel.ScheduleInfo.StartTime > 0 )
						{
							dtpBetweenStart.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.StartTime );
						}
						if ( scheduleModel.ScheduleInfo.EndTime > 0 )
						{
							dtpBetweenEnd.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.EndTime );
						}
						if ( scheduleModel.ScheduleInfo.PauseBetween > 0 )
						{
							udPauseMinutes.Value = scheduleModel.ScheduleInfo.PauseBetween;
						}
						// Daily keeps its time in StartTime, so the same seconds value feeds both
						// dtpBetweenStart and dtpDaily.
						dtpDaily.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.StartTime );
						cbEnabled.Checked = scheduleModel.ScheduleInfo.Enabled;
						break;
					}
                default:
					{
						// Stored values are still loaded into the disabled group, so switching to
						// a schedule later shows them instead of designer defaults.
						if ( scheduleModel.ScheduleInfo.StartTime > 0 )
						{
							dtpBetweenStart.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.StartTime );
						}
						if ( scheduleModel.ScheduleInfo.EndTime > 0 )
						{
							dtpBetweenEnd.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.EndTime );
						}
						if ( scheduleModel.ScheduleInfo.PauseBetween > 0 )
						{
							udPauseMinutes.Value = scheduleModel.ScheduleInfo.PauseBetween;
						}
						if ( scheduleModel.ScheduleInfo.StartTime > 0 )
						{
							dtpDaily.Value = DateTime.Now.Date.AddSeconds( scheduleModel.ScheduleInfo.StartTime );
						}
						rbNotScheduled.Checked = true;
						rbAccordingSchedule.Checked = false;
						EnableControls( rbNotScheduled );
						break;
					}
			}
        }

		/// <summary>
		/// Weekday flags are saved for every recurrence, even when nothing is scheduled; only the
		/// time fields depend on the selected option.
		/// </summary>
		private void onApply(object sender, EventArgs e)
		{
			scheduleModel.ScheduleInfo.RunOnSunday = cbSunday.Checked;
			scheduleModel.ScheduleInfo.RunOnMonday = cbMonday.Checked;
			scheduleModel.ScheduleInfo.RunOnTuesday = cbThuesday.Checked;
			scheduleModel.ScheduleInfo.RunOnWednesday = cbWednesDay.Checked;
			scheduleModel.ScheduleInfo.RunOnThursday = cbThursday.Checked;
			scheduleModel.ScheduleInfo.RunOnFriday = cbFriday.Checked;
			scheduleModel.ScheduleInfo.RunOnSaturday = cbSaturday.Checked;

			if ( rbAccordingSchedule.Checked && rbEvery.Checked )
			{
				// TimeOfDay drops the picker's date part; 23:59:59 becomes 86399 seconds.
				scheduleModel.ScheduleInfo.StartTime = (int) dtpBetweenStart.Value.TimeOfDay.TotalSeconds;
				scheduleModel.ScheduleInfo.EndTime = (int) dtpBetweenEnd.Value.TimeOfDay.TotalSeconds;
				scheduleModel.ScheduleInfo.PauseBetween = Convert.ToInt32(udPauseMinutes.Value);
                scheduleModel.ScheduleInfo.Recurrence = ( int )RecurrenceType.Every;
				scheduleModel.ScheduleInfo.Enabled = cbEnabled.Checked;
			}
			else
			{
				if ( rbAccordingSchedule.Checked && rbDaily.Checked )
				{
					scheduleModel.ScheduleInfo.StartTime = (int) dtpDaily.Value.TimeOfDay.TotalSeconds;
					// Daily runs once at StartTime, so end time and pause are cleared to -1.
					scheduleModel.ScheduleInfo.EndTime = -1;
					scheduleModel.ScheduleInfo.PauseBetween =  -1;
                    scheduleModel.ScheduleInfo.Recurrence = ( int )RecurrenceType.Daily;
					scheduleModel.ScheduleInfo.Enabled = cbEnabled.Checked;
				}
				else
				{
					// Not scheduled clears all times to -1 and forces Enabled off regardless of
					// cbEnabled.
					scheduleModel.ScheduleInfo.StartTime = -1;
					scheduleModel.ScheduleInfo.EndTime = -1;
					scheduleModel.ScheduleInfo.PauseBetween = -1;
					scheduleModel.ScheduleInfo.Enabled = false;
                    scheduleModel.ScheduleInfo.Recurrence = ( int )RecurrenceType.None;
				}
			}
		}

		private void onValidate(object sender, EventArgs e)
		{
			// The host must raise this event with ValidateEventArgs; setting Valid to false is how
			// apply is stopped.
			ValidateEventArgs args = (ValidateEventArgs)e;
			// Selecting not scheduled skips the check, so an empty weekday set is only rejected
			// when a schedule is chosen.
			if( !rbNotScheduled.Checked && !cbMonday.Checked && !cbThuesday.Checked &&
				!cbWednesDay.Checked && !cbThursday.Checked && !cbFriday.Checked &&
				!cbSaturday.Checked && !cbSunday.Checked )
			{
				args.Valid = false;
				MessageBox.Show(this,
					Resource_PropertyPages_Schedule_DaySelectionMissing.GetString(),
					Resource_PropertyPages_Schedule_DaySelectionMissing_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// The model is written only in onApply, so there is nothing to revert when the dialog is
		/// cancelled.
		/// </summary>
		private void onCancel(object sender, EventArgs e)
		{
		}

		private void onPageChanged(object sender, EventArgs e)
		{}

		#endregion
		#region Code generated by the Microsoft Windows Forms Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SchedulePage));
			this.gbAccordingSchedule = new System.Windows.Forms.GroupBox();
			this.lbOnDays = new System.Windows.Forms.Label();
			this.cbSaturday = new System.Windows.Forms.CheckBox();
			this.cbThuesday = new System.Windows.Forms.CheckBox();
			this.cbMonday = new System.Windows.Forms.CheckBox();
			this.cbSunday = new System.Windows.Forms.CheckBox();
			this.cbFriday = new System.Windows.Forms.CheckBox();
			this.cbThursday = new System.Windows.Forms.CheckBox();
			this.cbWednesDay = new System.Windows.Forms.CheckBox();
			this.cbEnabled = new System.Windows.Forms.CheckBox();
			this.udPauseMinutes = new System.Windows.Forms.NumericUpDown();
			this.lblXMinutesbetween = new System.Windows.Forms.Label();
			this.dtpBetweenEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpBetweenStart = new System.Windows.Forms.DateTimePicker();
			this.lblEveryAnd = new System.Windows.Forms.Label();
			this.rbEvery = new System.Windows.Forms.RadioButton();
			this.rbDaily = new System.Windows.Forms.RadioButton();
			this.dtpDaily = new System.Windows.Forms.DateTimePicker();
			this.rbNotScheduled = new System.Windows.Forms.RadioButton();
			this.rbAccordingSchedule = new System.Windows.Forms.RadioButton();
			this.gbAccordingSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPauseMinutes)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAccordingSchedule
			// 
			this.gbAccordingSchedule.AccessibleDescription = ((string)(resources.GetObject("gbAccordingSchedule.AccessibleDescription")));
			this.gbAccordingSchedule.AccessibleName = ((string)(resources.GetObject("gbAccordingSchedule.AccessibleName")));
			this.gbAccordingSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbAccordingSchedule.Anchor")));
			this.gbAccordingSchedule.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbAccordingSchedule.BackgroundImage")));
			this.gbAccordingSchedule.Controls.Add(this.lbOnDays);
			this.gbAccordingSchedule.Controls.Add(this.cbSaturday);
			this.gbAccordingSchedule.Controls.Add(this.cbThuesday);
			this.gbAccordingSchedule.Controls.Add(this.cbMonday);
			this.gbAccordingSchedule.Controls.Add(this.cbSunday);
			this.gbAccordingSchedule.Controls.Add(this.cbFriday);
			this.gbAccordingSchedule.Controls.Add(this.cbThursday);
			this.gbAccordingSchedule.Controls.Add(this.cbWednesDay);
			this.gbAccordingSchedule.Controls.Add(this.cbEnabled);
			this.gbAccordingSchedule.Controls.Add(this.udPauseMinutes);
			this.gbAccordingSchedule.Controls.Add(this.lblXMinutesbetween);
			this.gbAccordingSchedule.Controls.Add(this.dtpBetweenEnd);
			this.gbAccordingSchedule.Controls.Add(this.dtpBetweenStart);
			this.gbAccordingSchedule.Controls.Add(this.lblEveryAnd);
			this.gbAccordingSchedule.Controls.Add(this.rbEvery);
			this.gbAccordingSchedule.Controls.Add(this.rbDaily);
			this.gbAccordingSchedule.Controls.Add(this.dtpDaily);
			this.gbAccordingSchedule.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbAccordingSchedule.Dock")));
			this.gbAccordingSchedule.Enabled = ((bool)(resources.GetObject("gbAccordingSchedule.Enabled")));
			this.gbAccordingSchedule.Font = ((System.Drawing.Font)(resources.GetObject("gbAccordingSchedule.Font")));
			this.gbAccordingSchedule.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbAccordingSchedule.ImeMode")));
			this.gbAccordingSchedule.Location = ((System.Drawing.Point)(resources.GetObject("gbAccordingSchedule.Location")));
			this.gbAccordingSchedule.Name = "gbAccordingSchedule";
			this.gbAccordingSchedule.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbAccordingSchedule.RightToLeft")));
			this.gbAccordingSchedule.Size = ((System.Drawing.Size)(resources.GetObject("gbAccordingSchedule.Size")));
			this.gbAccordingSchedule.TabIndex = ((int)(resources.GetObject("gbAccordingSchedule.TabIndex")));
			this.gbAccordingSchedule.TabStop = false;
			this.gbAccordingSchedule.Text = resources.GetString("gbAccordingSchedule.Text");
			this.gbAccordingSchedule.Visible = ((bool)(resources.GetObject("gbAccordingSchedule.Visible")));
			// 
			// lbOnDays
			// 
			this.lbOnDays.AccessibleDescription = ((string)(resources.GetObject("lbOnDays.AccessibleDescription")));
			this.lbOnDays.AccessibleName = ((string)(resources.GetObject("lbOnDays.AccessibleName")));
			this.lbOnDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbOnDays.Anchor")));
			this.lbOnDays.AutoSize = ((bool)(resources.GetObject("lbOnDays.AutoSize")));
			this.lbOnDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbOnDays.Dock")));
			this.lbOnDays.Enabled = ((bool)(resources.GetObject("lbOnDays.Enabled")));
			this.lbOnDays.Font = ((System.Drawing.Font)(resources.GetObject("lbOnDays.Font")));
			this.lbOnDays.Image = ((System.Drawing.Image)(resources.GetObject("lbOnDays.Image")));
			this.lbOnDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOnDays.ImageAlign")));
			this.lbOnDays.ImageIndex = ((int)(resources.GetObject("lbOnDays.ImageIndex")));
			this.lbOnDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbOnDays.ImeMode")));
			this.lbOnDays.Location = ((System.Drawing.Point)(resources.GetObject("lbOnDays.Location")));
			this.lbOnDays.Name = "lbOnDays";
			this.lbOnDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbOnDays.RightToLeft")));
			this.lbOnDays.Size = ((System.Drawing.Size)(resources.GetObject("lbOnDays.Size")));
			this.lbOnDays.TabIndex = ((int)(resources.GetObject("lbOnDays.TabIndex")));
			this.lbOnDays.Text = resources.GetString("lbOnDays.Text");
			this.lbOnDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbOnDays.TextAlign")));
			this.lbOnDays.Visible = ((bool)(resources.GetObject("lbOnDays.Visible")));
			// 
			// cbSaturday
			// 
			this.cbSaturday.AccessibleDescription = ((string)(resources.GetObject("cbSaturday.AccessibleDescription")));
			this.cbSaturday.AccessibleName = ((string)(resources.GetObject("cbSaturday.AccessibleName")));
			this.cbSaturday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbSaturday.Anchor")));
			this.cbSaturday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbSaturday.Appearance")));
			this.cbSaturday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbSaturday.BackgroundImage")));
			this.cbSaturday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSaturday.CheckAlign")));
			this.cbSaturday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbSaturday.Dock")));
			this.cbSaturday.Enabled = ((bool)(resources.GetObject("cbSaturday.Enabled")));
			this.cbSaturday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbSaturday.FlatStyle")));
			this.cbSaturday.Font = ((System.Drawing.Font)(resources.GetObject("cbSaturday.Font")));
			this.cbSaturday.Image = ((System.Drawing.Image)(resources.GetObject("cbSaturday.Image")));
			this.cbSaturday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSaturday.ImageAlign")));
			this.cbSaturday.ImageIndex = ((int)(resources.GetObject("cbSaturday.ImageIndex")));
			this.cbSaturday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbSaturday.ImeMode")));
			this.cbSaturday.Location = ((System.Drawing.Point)(resources.GetObject("cbSaturday.Location")));
			this.cbSaturday.Name = "cbSaturday";
			this.cbSaturday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbSaturday.RightToLeft")));
			this.cbSaturday.Size = ((System.Drawing.Size)(resources.GetObject("cbSaturday.Size")));
			this.cbSaturday.TabIndex = ((int)(resources.GetObject("cbSaturday.TabIndex")));
			this.cbSaturday.Text = resources.GetString("cbSaturday.Text");
			this.cbSaturday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSaturday.TextAlign")));
			this.cbSaturday.Visible = ((bool)(resources.GetObject("cbSaturday.Visible")));
			this.cbSaturday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbThuesday
			// 
			this.cbThuesday.AccessibleDescription = ((string)(resources.GetObject("cbThuesday.AccessibleDescription")));
			this.cbThuesday.AccessibleName = ((string)(resources.GetObject("cbThuesday.AccessibleName")));
			this.cbThuesday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbThuesday.Anchor")));
			this.cbThuesday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbThuesday.Appearance")));
			this.cbThuesday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbThuesday.BackgroundImage")));
			this.cbThuesday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThuesday.CheckAlign")));
			this.cbThuesday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbThuesday.Dock")));
			this.cbThuesday.Enabled = ((bool)(resources.GetObject("cbThuesday.Enabled")));
			this.cbThuesday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbThuesday.FlatStyle")));
			this.cbThuesday.Font = ((System.Drawing.Font)(resources.GetObject("cbThuesday.Font")));
			this.cbThuesday.Image = ((System.Drawing.Image)(resources.GetObject("cbThuesday.Image")));
			this.cbThuesday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThuesday.ImageAlign")));
			this.cbThuesday.ImageIndex = ((int)(resources.GetObject("cbThuesday.ImageIndex")));
			this.cbThuesday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbThuesday.ImeMode")));
			this.cbThuesday.Location = ((System.Drawing.Point)(resources.GetObject("cbThuesday.Location")));
			this.cbThuesday.Name = "cbThuesday";
			this.cbThuesday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbThuesday.RightToLeft")));
			this.cbThuesday.Size = ((System.Drawing.Size)(resources.GetObject("cbThuesday.Size")));
			this.cbThuesday.TabIndex = ((int)(resources.GetObject("cbThuesday.TabIndex")));
			this.cbThuesday.Text = resources.GetString("cbThuesday.Text");
			this.cbThuesday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThuesday.TextAlign")));
			this.cbThuesday.Visible = ((bool)(resources.GetObject("cbThuesday.Visible")));
			this.cbThuesday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbMonday
			// 
			this.cbMonday.AccessibleDescription = ((string)(resources.GetObject("cbMonday.AccessibleDescription")));
			this.cbMonday.AccessibleName = ((string)(resources.GetObject("cbMonday.AccessibleName")));
			this.cbMonday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMonday.Anchor")));
			this.cbMonday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMonday.Appearance")));
			this.cbMonday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMonday.BackgroundImage")));
			this.cbMonday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMonday.CheckAlign")));
			this.cbMonday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMonday.Dock")));
			this.cbMonday.Enabled = ((bool)(resources.GetObject("cbMonday.Enabled")));
			this.cbMonday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMonday.FlatStyle")));
			this.cbMonday.Font = ((System.Drawing.Font)(resources.GetObject("cbMonday.Font")));
			this.cbMonday.Image = ((System.Drawing.Image)(resources.GetObject("cbMonday.Image")));
			this.cbMonday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMonday.ImageAlign")));
			this.cbMonday.ImageIndex = ((int)(resources.GetObject("cbMonday.ImageIndex")));
			this.cbMonday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMonday.ImeMode")));
			this.cbMonday.Location = ((System.Drawing.Point)(resources.GetObject("cbMonday.Location")));
			this.cbMonday.Name = "cbMonday";
			this.cbMonday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMonday.RightToLeft")));
			this.cbMonday.Size = ((System.Drawing.Size)(resources.GetObject("cbMonday.Size")));
			this.cbMonday.TabIndex = ((int)(resources.GetObject("cbMonday.TabIndex")));
			this.cbMonday.Text = resources.GetString("cbMonday.Text");
			this.cbMonday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMonday.TextAlign")));
			this.cbMonday.Visible = ((bool)(resources.GetObject("cbMonday.Visible")));
			this.cbMonday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbSunday
			// 
			this.cbSunday.AccessibleDescription = ((string)(resources.GetObject("cbSunday.AccessibleDescription")));
			this.cbSunday.AccessibleName = ((string)(resources.GetObject("cbSunday.AccessibleName")));
			this.cbSunday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbSunday.Anchor")));
			this.cbSunday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbSunday.Appearance")));
			this.cbSunday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbSunday.BackgroundImage")));
			this.cbSunday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSunday.CheckAlign")));
			this.cbSunday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbSunday.Dock")));
			this.cbSunday.Enabled = ((bool)(resources.GetObject("cbSunday.Enabled")));
			this.cbSunday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbSunday.FlatStyle")));
			this.cbSunday.Font = ((System.Drawing.Font)(resources.GetObject("cbSunday.Font")));
			this.cbSunday.Image = ((System.Drawing.Image)(resources.GetObject("cbSunday.Image")));
			this.cbSunday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSunday.ImageAlign")));
			this.cbSunday.ImageIndex = ((int)(resources.GetObject("cbSunday.ImageIndex")));
			this.cbSunday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbSunday.ImeMode")));
			this.cbSunday.Location = ((System.Drawing.Point)(resources.GetObject("cbSunday.Location")));
			this.cbSunday.Name = "cbSunday";
			this.cbSunday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbSunday.RightToLeft")));
			this.cbSunday.Size = ((System.Drawing.Size)(resources.GetObject("cbSunday.Size")));
			this.cbSunday.TabIndex = ((int)(resources.GetObject("cbSunday.TabIndex")));
			this.cbSunday.Text = resources.GetString("cbSunday.Text");
			this.cbSunday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbSunday.TextAlign")));
			this.cbSunday.Visible = ((bool)(resources.GetObject("cbSunday.Visible")));
			this.cbSunday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbFriday
			// 
			this.cbFriday.AccessibleDescription = ((string)(resources.GetObject("cbFriday.AccessibleDescription")));
			this.cbFriday.AccessibleName = ((string)(resources.GetObject("cbFriday.AccessibleName")));
			this.cbFriday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbFriday.Anchor")));
			this.cbFriday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbFriday.Appearance")));
			this.cbFriday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbFriday.BackgroundImage")));
			this.cbFriday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFriday.CheckAlign")));
			this.cbFriday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbFriday.Dock")));
			this.cbFriday.Enabled = ((bool)(resources.GetObject("cbFriday.Enabled")));
			this.cbFriday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbFriday.FlatStyle")));
			this.cbFriday.Font = ((System.Drawing.Font)(resources.GetObject("cbFriday.Font")));
			this.cbFriday.Image = ((System.Drawing.Image)(resources.GetObject("cbFriday.Image")));
			this.cbFriday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFriday.ImageAlign")));
			this.cbFriday.ImageIndex = ((int)(resources.GetObject("cbFriday.ImageIndex")));
			this.cbFriday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbFriday.ImeMode")));
			this.cbFriday.Location = ((System.Drawing.Point)(resources.GetObject("cbFriday.Location")));
			this.cbFriday.Name = "cbFriday";
			this.cbFriday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbFriday.RightToLeft")));
			this.cbFriday.Size = ((System.Drawing.Size)(resources.GetObject("cbFriday.Size")));
			this.cbFriday.TabIndex = ((int)(resources.GetObject("cbFriday.TabIndex")));
			this.cbFriday.Text = resources.GetString("cbFriday.Text");
			this.cbFriday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFriday.TextAlign")));
			this.cbFriday.Visible = ((bool)(resources.GetObject("cbFriday.Visible")));
			this.cbFriday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbThursday
			// 
			this.cbThursday.AccessibleDescription = ((string)(resources.GetObject("cbThursday.AccessibleDescription")));
			this.cbThursday.AccessibleName = ((string)(resources.GetObject("cbThursday.AccessibleName")));
			this.cbThursday.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbThursday.Anchor")));
			this.cbThursday.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbThursday.Appearance")));
			this.cbThursday.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbThursday.BackgroundImage")));
			this.cbThursday.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThursday.CheckAlign")));
			this.cbThursday.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbThursday.Dock")));
			this.cbThursday.Enabled = ((bool)(resources.GetObject("cbThursday.Enabled")));
			this.cbThursday.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbThursday.FlatStyle")));
			this.cbThursday.Font = ((System.Drawing.Font)(resources.GetObject("cbThursday.Font")));
			this.cbThursday.Image = ((System.Drawing.Image)(resources.GetObject("cbThursday.Image")));
			this.cbThursday.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThursday.ImageAlign")));
			this.cbThursday.ImageIndex = ((int)(resources.GetObject("cbThursday.ImageIndex")));
			this.cbThursday.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbThursday.ImeMode")));
			this.cbThursday.Location = ((System.Drawing.Point)(resources.GetObject("cbThursday.Location")));
			this.cbThursday.Name = "cbThursday";
			this.cbThursday.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbThursday.RightToLeft")));
			this.cbThursday.Size = ((System.Drawing.Size)(resources.GetObject("cbThursday.Size")));
			this.cbThursday.TabIndex = ((int)(resources.GetObject("cbThursday.TabIndex")));
			this.cbThursday.Text = resources.GetString("cbThursday.Text");
			this.cbThursday.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbThursday.TextAlign")));
			this.cbThursday.Visible = ((bool)(resources.GetObject("cbThursday.Visible")));
			this.cbThursday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbWednesDay
			// 
			this.cbWednesDay.AccessibleDescription = ((string)(resources.GetObject("cbWednesDay.AccessibleDescription")));
			this.cbWednesDay.AccessibleName = ((string)(resources.GetObject("cbWednesDay.AccessibleName")));
			this.cbWednesDay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbWednesDay.Anchor")));
			this.cbWednesDay.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbWednesDay.Appearance")));
			this.cbWednesDay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbWednesDay.BackgroundImage")));
			this.cbWednesDay.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWednesDay.CheckAlign")));
			this.cbWednesDay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbWednesDay.Dock")));
			this.cbWednesDay.Enabled = ((bool)(resources.GetObject("cbWednesDay.Enabled")));
			this.cbWednesDay.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbWednesDay.FlatStyle")));
			this.cbWednesDay.Font = ((System.Drawing.Font)(resources.GetObject("cbWednesDay.Font")));
			this.cbWednesDay.Image = ((System.Drawing.Image)(resources.GetObject("cbWednesDay.Image")));
			this.cbWednesDay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWednesDay.ImageAlign")));
			this.cbWednesDay.ImageIndex = ((int)(resources.GetObject("cbWednesDay.ImageIndex")));
			this.cbWednesDay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbWednesDay.ImeMode")));
			this.cbWednesDay.Location = ((System.Drawing.Point)(resources.GetObject("cbWednesDay.Location")));
			this.cbWednesDay.Name = "cbWednesDay";
			this.cbWednesDay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbWednesDay.RightToLeft")));
			this.cbWednesDay.Size = ((System.Drawing.Size)(resources.GetObject("cbWednesDay.Size")));
			this.cbWednesDay.TabIndex = ((int)(resources.GetObject("cbWednesDay.TabIndex")));
			this.cbWednesDay.Text = resources.GetString("cbWednesDay.Text");
			this.cbWednesDay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbWednesDay.TextAlign")));
			this.cbWednesDay.Visible = ((bool)(resources.GetObject("cbWednesDay.Visible")));
			this.cbWednesDay.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
			// 
			// cbEnabled
			// 
			this.cbEnabled.AccessibleDescription = ((string)(resources.GetObject("cbEnabled.AccessibleDescription")));
			this.cbEnabled.AccessibleName = ((string)(resources.GetObject("cbEnabled.AccessibleName")));
			this.cbEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbEnabled.Anchor")));
			this.cbEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbEnabled.Appearance")));
			this.cbEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbEnabled.BackgroundImage")));
			this.cbEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnabled.CheckAlign")));
			this.cbEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbEnabled.Dock")));
			this.cbEnabled.Enabled = ((bool)(resources.GetObject("cbEnabled.Enabled")));
			this.cbEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbEnabled.FlatStyle")));
			this.cbEnabled.Font = ((System.Drawing.Font)(resources.GetObject("cbEnabled.Font")));
			this.cbEnabled.Image = ((System.Drawing.Image)(resources.GetObject("cbEnabled.Image")));
			this.cbEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnabled.ImageAlign")));
			this.cbEnabled.ImageIndex = ((int)(resources.GetObject("cbEnabled.ImageIndex")));
			this.cbEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbEnabled.ImeMode")));
			this.cbEnabled.Location = ((System.Drawing.Point)(resources.GetObject("cbEnabled.Location")));
			this.cbEnabled.Name = "cbEnabled";
			this.cbEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbEnabled.RightToLeft")));
			this.cbEnabled.Size = ((System.Drawing.Size)(resources.GetObject("cbEnabled.Size")));
			this.cbEnabled.TabIndex = ((int)(resources.GetObject("cbEnabled.TabIndex")));
			this.cbEnabled.Text = resources.GetString("cbEnabled.Text");
			this.cbEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnabled.TextAlign")));
			this.cbEnabled.Visible = ((bool)(resources.GetObject("cbEnabled.Visible")));
			this.cbEnabled.CheckedChanged += new System.EventHandler(this.cbEnabled_CheckedChanged);
			// 
			// udPauseMinutes
			// 
			this.udPauseMinutes.AccessibleDescription = ((string)(resources.GetObject("udPauseMinutes.AccessibleDescription")));
			this.udPauseMinutes.AccessibleName = ((string)(resources.GetObject("udPauseMinutes.AccessibleName")));
			this.udPauseMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udPauseMinutes.Anchor")));
			this.udPauseMinutes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udPauseMinutes.Dock")));
			this.udPauseMinutes.Enabled = ((bool)(resources.GetObject("udPauseMinutes.Enabled")));
			this.udPauseMinutes.Font = ((System.Drawing.Font)(resources.GetObject("udPauseMinutes.Font")));
			this.udPauseMinutes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udPauseMinutes.ImeMode")));
			this.udPauseMinutes.Location = ((System.Drawing.Point)(resources.GetObject("udPauseMinutes.Location")));
			this.udPauseMinutes.Maximum = new decimal(new int[] {
            86399,
            0,
            0,
            0});
			this.udPauseMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udPauseMinutes.Name = "udPauseMinutes";
			this.udPauseMinutes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udPauseMinutes.RightToLeft")));
			this.udPauseMinutes.Size = ((System.Drawing.Size)(resources.GetObject("udPauseMinutes.Size")));
			this.udPauseMinutes.TabIndex = ((int)(resources.GetObject("udPauseMinutes.TabIndex")));
			this.udPauseMinutes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udPauseMinutes.TextAlign")));
			this.udPauseMinutes.ThousandsSeparator = ((bool)(resources.GetObject("udPauseMinutes.ThousandsSeparator")));
			this.udPauseMinutes.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udPauseMinutes.UpDownAlign")));
			this.udPauseMinutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udPauseMinutes.Visible = ((bool)(resources.GetObject("udPauseMinutes.Visible")));
			this.udPauseMinutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udPauseMinutes_KeyPress);
			this.udPauseMinutes.ValueChanged += new System.EventHandler(this.udPauseMinutes_ValueChanged);
			// 
			// lblXMinutesbetween
			// 
			this.lblXMinutesbetween.AccessibleDescription = ((string)(resources.GetObject("lblXMinutesbetween.AccessibleDescription")));
			this.lblXMinutesbetween.AccessibleName = ((string)(resources.GetObject("lblXMinutesbetween.AccessibleName")));
			this.lblXMinutesbetween.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblXMinutesbetween.Anchor")));
			this.lblXMinutesbetween.AutoSize = ((bool)(resources.GetObject("lblXMinutesbetween.AutoSize")));
			this.lblXMinutesbetween.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblXMinutesbetween.Dock")));
			this.lblXMinutesbetween.Enabled = ((bool)(resources.GetObject("lblXMinutesbetween.Enabled")));
			this.lblXMinutesbetween.Font = ((System.Drawing.Font)(resources.GetObject("lblXMinutesbetween.Font")));
			this.lblXMinutesbetween.Image = ((System.Drawing.Image)(resources.GetObject("lblXMinutesbetween.Image")));
			this.lblXMinutesbetween.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXMinutesbetween.ImageAlign")));
			this.lblXMinutesbetween.ImageIndex = ((int)(resources.GetObject("lblXMinutesbetween.ImageIndex")));
			this.lblXMinutesbetween.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblXMinutesbetween.ImeMode")));
			this.lblXMinutesbetween.Location = ((System.Drawing.Point)(resources.GetObject("lblXMinutesbetween.Location")));
			this.lblXMinutesbetween.Name = "lblXMinutesbetween";
			this.lblXMinutesbetween.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblXMinutesbetween.RightToLeft")));
			this.lblXMinutesbetween.Size = ((System.Drawing.Size)(resources.GetObject("lblXMinutesbetween.Size")));
			this.lblXMinutesbetween.TabIndex = ((int)(resources.GetObject("lblXMinutesbetween.TabIndex")));
			this.lblXMinutesbetween.Text = resources.GetString("lblXMinutesbetween.Text");
			this.lblXMinutesbetween.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXMinutesbetween.TextAlign")));
			this.lblXMinutesbetween.Visible = ((bool)(resources.GetObject("lblXMinutesbetween.Visible")));
			// 
			// dtpBetweenEnd
			// 
			this.dtpBetweenEnd.AccessibleDescription = ((string)(resources.GetObject("dtpBetweenEnd.AccessibleDescription")));
			this.dtpBetweenEnd.AccessibleName = ((string)(resources.GetObject("dtpBetweenEnd.AccessibleName")));
			this.dtpBetweenEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtpBetweenEnd.Anchor")));
			this.dtpBetweenEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtpBetweenEnd.BackgroundImage")));
			this.dtpBetweenEnd.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtpBetweenEnd.CalendarFont")));
			this.dtpBetweenEnd.Checked = true;
			this.dtpBetweenEnd.CustomFormat = "HH:mm:ss";
			this.dtpBetweenEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtpBetweenEnd.Dock")));
			this.dtpBetweenEnd.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtpBetweenEnd.DropDownAlign")));
			this.dtpBetweenEnd.Enabled = ((bool)(resources.GetObject("dtpBetweenEnd.Enabled")));
			this.dtpBetweenEnd.Font = ((System.Drawing.Font)(resources.GetObject("dtpBetweenEnd.Font")));
			this.dtpBetweenEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpBetweenEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtpBetweenEnd.ImeMode")));
			this.dtpBetweenEnd.Location = ((System.Drawing.Point)(resources.GetObject("dtpBetweenEnd.Location")));
			this.dtpBetweenEnd.Name = "dtpBetweenEnd";
			this.dtpBetweenEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtpBetweenEnd.RightToLeft")));
			this.dtpBetweenEnd.ShowUpDown = true;
			this.dtpBetweenEnd.Size = ((System.Drawing.Size)(resources.GetObject("dtpBetweenEnd.Size")));
			this.dtpBetweenEnd.TabIndex = ((int)(resources.GetObject("dtpBetweenEnd.TabIndex")));
			this.dtpBetweenEnd.Value = new System.DateTime(2005, 1, 1, 23, 59, 59, 0);
			this.dtpBetweenEnd.Visible = ((bool)(resources.GetObject("dtpBetweenEnd.Visible")));
			this.dtpBetweenEnd.ValueChanged += new System.EventHandler(this.udPauseMinutes_ValueChanged);
			// 
			// dtpBetweenStart
			// 
			this.dtpBetweenStart.AccessibleDescription = ((string)(resources.GetObject("dtpBetweenStart.AccessibleDescription")));
			this.dtpBetweenStart.AccessibleName = ((string)(resources.GetObject("dtpBetweenStart.AccessibleName")));
			this.dtpBetweenStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtpBetweenStart.Anchor")));
			this.dtpBetweenStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtpBetweenStart.BackgroundImage")));
			this.dtpBetweenStart.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtpBetweenStart.CalendarFont")));
			this.dtpBetweenStart.Checked = true;
			this.dtpBetweenStart.CustomFormat = "HH:mm:ss";
			this.dtpBetweenStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtpBetweenStart.Dock")));
			this.dtpBetweenStart.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtpBetweenStart.DropDownAlign")));
			this.dtpBetweenStart.Enabled = ((bool)(resources.GetObject("dtpBetweenStart.Enabled")));
			this.dtpBetweenStart.Font = ((System.Drawing.Font)(resources.GetObject("dtpBetweenStart.Font")));
			this.dtpBetweenStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpBetweenStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtpBetweenStart.ImeMode")));
			this.dtpBetweenStart.Location = ((System.Drawing.Point)(resources.GetObject("dtpBetweenStart.Location")));
			this.dtpBetweenStart.Name = "dtpBetweenStart";
			this.dtpBetweenStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtpBetweenStart.RightToLeft")));
			this.dtpBetweenStart.ShowUpDown = true;
			this.dtpBetweenStart.Size = ((System.Drawing.Size)(resources.GetObject("dtpBetweenStart.Size")));
			this.dtpBetweenStart.TabIndex = ((int)(resources.GetObject("dtpBetweenStart.TabIndex")));
			this.dtpBetweenStart.Value = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
			this.dtpBetweenStart.Visible = ((bool)(resources.GetObject("dtpBetweenStart.Visible")));
			this.dtpBetweenStart.ValueChanged += new System.EventHandler(this.udPauseMinutes_ValueChanged);
			// 
			// lblEveryAnd
			// 
			this.lblEveryAnd.AccessibleDescription = ((string)(resources.GetObject("lblEveryAnd.AccessibleDescription")));
			this.lblEveryAnd.AccessibleName = ((string)(resources.GetObject("lblEveryAnd.AccessibleName")));
			this.lblEveryAnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEveryAnd.Anchor")));
			this.lblEveryAnd.AutoSize = ((bool)(resources.GetObject("lblEveryAnd.AutoSize")));
			this.lblEveryAnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEveryAnd.Dock")));
			this.lblEveryAnd.Enabled = ((bool)(resources.GetObject("lblEveryAnd.Enabled")));
			this.lblEveryAnd.Font = ((System.Drawing.Font)(resources.GetObject("lblEveryAnd.Font")));
			this.lblEveryAnd.Image = ((System.Drawing.Image)(resources.GetObject("lblEveryAnd.Image")));
			this.lblEveryAnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEveryAnd.ImageAlign")));
			this.lblEveryAnd.ImageIndex = ((int)(resources.GetObject("lblEveryAnd.ImageIndex")));
			this.lblEveryAnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEveryAnd.ImeMode")));
			this.lblEveryAnd.Location = ((System.Drawing.Point)(resources.GetObject("lblEveryAnd.Location")));
			this.lblEveryAnd.Name = "lblEveryAnd";
			this.lblEveryAnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEveryAnd.RightToLeft")));
			this.lblEveryAnd.Size = ((System.Drawing.Size)(resources.GetObject("lblEveryAnd.Size")));
			this.lblEveryAnd.TabIndex = ((int)(resources.GetObject("lblEveryAnd.TabIndex")));
			this.lblEveryAnd.Text = resources.GetString("lblEveryAnd.Text");
			this.lblEveryAnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEveryAnd.TextAlign")));
			this.lblEveryAnd.Visible = ((bool)(resources.GetObject("lblEveryAnd.Visible")));
			// 
			// rbEvery
			// 
			this.rbEvery.AccessibleDescription = ((string)(resources.GetObject("rbEvery.AccessibleDescription")));
			this.rbEvery.AccessibleName = ((string)(resources.GetObject("rbEvery.AccessibleName")));
			this.rbEvery.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbEvery.Anchor")));
			this.rbEvery.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbEvery.Appearance")));
			this.rbEvery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbEvery.BackgroundImage")));
			this.rbEvery.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEvery.CheckAlign")));
			this.rbEvery.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbEvery.Dock")));
			this.rbEvery.Enabled = ((bool)(resources.GetObject("rbEvery.Enabled")));
			this.rbEvery.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbEvery.FlatStyle")));
			this.rbEvery.Font = ((System.Drawing.Font)(resources.GetObject("rbEvery.Font")));
			this.rbEvery.Image = ((System.Drawing.Image)(resources.GetObject("rbEvery.Image")));
			this.rbEvery.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEvery.ImageAlign")));
			this.rbEvery.ImageIndex = ((int)(resources.GetObject("rbEvery.ImageIndex")));
			this.rbEvery.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbEvery.ImeMode")));
			this.rbEvery.Location = ((System.Drawing.Point)(resources.GetObject("rbEvery.Location")));
			this.rbEvery.Name = "rbEvery";
			this.rbEvery.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbEvery.RightToLeft")));
			this.rbEvery.Size = ((System.Drawing.Size)(resources.GetObject("rbEvery.Size")));
			this.rbEvery.TabIndex = ((int)(resources.GetObject("rbEvery.TabIndex")));
			this.rbEvery.Text = resources.GetString("rbEvery.Text");
			this.rbEvery.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEvery.TextAlign")));
			this.rbEvery.Visible = ((bool)(resources.GetObject("rbEvery.Visible")));
			this.rbEvery.CheckedChanged += new System.EventHandler(this.rbNotScheduled_CheckedChanged_1);
			// 
			// rbDaily
			// 
			this.rbDaily.AccessibleDescription = ((string)(resources.GetObject("rbDaily.AccessibleDescription")));
			this.rbDaily.AccessibleName = ((string)(resources.GetObject("rbDaily.AccessibleName")));
			this.rbDaily.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDaily.Anchor")));
			this.rbDaily.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDaily.Appearance")));
			this.rbDaily.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDaily.BackgroundImage")));
			this.rbDaily.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDaily.CheckAlign")));
			this.rbDaily.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDaily.Dock")));
			this.rbDaily.Enabled = ((bool)(resources.GetObject("rbDaily.Enabled")));
			this.rbDaily.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDaily.FlatStyle")));
			this.rbDaily.Font = ((System.Drawing.Font)(resources.GetObject("rbDaily.Font")));
			this.rbDaily.Image = ((System.Drawing.Image)(resources.GetObject("rbDaily.Image")));
			this.rbDaily.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDaily.ImageAlign")));
			this.rbDaily.ImageIndex = ((int)(resources.GetObject("rbDaily.ImageIndex")));
			this.rbDaily.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDaily.ImeMode")));
			this.rbDaily.Location = ((System.Drawing.Point)(resources.GetObject("rbDaily.Location")));
			this.rbDaily.Name = "rbDaily";
			this.rbDaily.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDaily.RightToLeft")));
			this.rbDaily.Size = ((System.Drawing.Size)(resources.GetObject("rbDaily.Size")));
			this.rbDaily.TabIndex = ((int)(resources.GetObject("rbDaily.TabIndex")));
			this.rbDaily.Text = resources.GetString("rbDaily.Text");
			this.rbDaily.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDaily.TextAlign")));
			this.rbDaily.Visible = ((bool)(resources.GetObject("rbDaily.Visible")));
			this.rbDaily.CheckedChanged += new System.EventHandler(this.rbNotScheduled_CheckedChanged_1);
			// 
			// dtpDaily
			// 
			this.dtpDaily.AccessibleDescription = ((string)(resources.GetObject("dtpDaily.AccessibleDescription")));
			this.dtpDaily.AccessibleName = ((string)(resources.GetObject("dtpDaily.AccessibleName")));
			this.dtpDaily.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtpDaily.Anchor")));
			this.dtpDaily.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtpDaily.BackgroundImage")));
			this.dtpDaily.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtpDaily.CalendarFont")));
			this.dtpDaily.Checked = true;
			this.dtpDaily.CustomFormat = "HH:mm:ss";
			this.dtpDaily.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtpDaily.Dock")));
			this.dtpDaily.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtpDaily.DropDownAlign")));
			this.dtpDaily.Enabled = ((bool)(resources.GetObject("dtpDaily.Enabled")));
			this.dtpDaily.Font = ((System.Drawing.Font)(resources.GetObject("dtpDaily.Font")));
			this.dtpDaily.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDaily.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtpDaily.ImeMode")));
			this.dtpDaily.Location = ((System.Drawing.Point)(resources.GetObject("dtpDaily.Location")));
			this.dtpDaily.Name = "dtpDaily";
			this.dtpDaily.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtpDaily.RightToLeft")));
			this.dtpDaily.ShowUpDown = true;
			this.dtpDaily.Size = ((System.Drawing.Size)(resources.GetObject("dtpDaily.Size")));
			this.dtpDaily.TabIndex = ((int)(resources.GetObject("dtpDaily.TabIndex")));
			this.dtpDaily.Value = new System.DateTime(2005, 2, 2, 10, 0, 0, 0);
			this.dtpDaily.Visible = ((bool)(resources.GetObject("dtpDaily.Visible")));
			this.dtpDaily.ValueChanged += new System.EventHandler(this.dtpDaily_ValueChanged);
			// 
			// rbNotScheduled
			// 
			this.rbNotScheduled.AccessibleDescription = ((string)(resources.GetObject("rbNotScheduled.AccessibleDescription")));
			this.rbNotScheduled.AccessibleName = ((string)(resources.GetObject("rbNotScheduled.AccessibleName")));
			this.rbNotScheduled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbNotScheduled.Anchor")));
			this.rbNotScheduled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbNotScheduled.Appearance")));
			this.rbNotScheduled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbNotScheduled.BackgroundImage")));
			this.rbNotScheduled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNotScheduled.CheckAlign")));
			this.rbNotScheduled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbNotScheduled.Dock")));
			this.rbNotScheduled.Enabled = ((bool)(resources.GetObject("rbNotScheduled.Enabled")));
			this.rbNotScheduled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbNotScheduled.FlatStyle")));
			this.rbNotScheduled.Font = ((System.Drawing.Font)(resources.GetObject("rbNotScheduled.Font")));
			this.rbNotScheduled.Image = ((System.Drawing.Image)(resources.GetObject("rbNotScheduled.Image")));
			this.rbNotScheduled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNotScheduled.ImageAlign")));
			this.rbNotScheduled.ImageIndex = ((int)(resources.GetObject("rbNotScheduled.ImageIndex")));
			this.rbNotScheduled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbNotScheduled.ImeMode")));
			this.rbNotScheduled.Location = ((System.Drawing.Point)(resources.GetObject("rbNotScheduled.Location")));
			this.rbNotScheduled.Name = "rbNotScheduled";
			this.rbNotScheduled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbNotScheduled.RightToLeft")));
			this.rbNotScheduled.Size = ((System.Drawing.Size)(resources.GetObject("rbNotScheduled.Size")));
			this.rbNotScheduled.TabIndex = ((int)(resources.GetObject("rbNotScheduled.TabIndex")));
			this.rbNotScheduled.Text = resources.GetString("rbNotScheduled.Text");
			this.rbNotScheduled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNotScheduled.TextAlign")));
			this.rbNotScheduled.Visible = ((bool)(resources.GetObject("rbNotScheduled.Visible")));
			this.rbNotScheduled.CheckedChanged += new System.EventHandler(this.rbNotScheduled_CheckedChanged_1);
			// 
			// rbAccordingSchedule
			// 
			this.rbAccordingSchedule.AccessibleDescription = ((string)(resources.GetObject("rbAccordingSchedule.AccessibleDescription")));
			this.rbAccordingSchedule.AccessibleName = ((string)(resources.GetObject("rbAccordingSchedule.AccessibleName")));
			this.rbAccordingSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbAccordingSchedule.Anchor")));
			this.rbAccordingSchedule.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbAccordingSchedule.Appearance")));
			this.rbAccordingSchedule.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbAccordingSchedule.BackgroundImage")));
			this.rbAccordingSchedule.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAccordingSchedule.CheckAlign")));
			this.rbAccordingSchedule.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbAccordingSchedule.Dock")));
			this.rbAccordingSchedule.Enabled = ((bool)(resources.GetObject("rbAccordingSchedule.Enabled")));
			this.rbAccordingSchedule.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbAccordingSchedule.FlatStyle")));
			this.rbAccordingSchedule.Font = ((System.Drawing.Font)(resources.GetObject("rbAccordingSchedule.Font")));
			this.rbAccordingSchedule.Image = ((System.Drawing.Image)(resources.GetObject("rbAccordingSchedule.Image")));
			this.rbAccordingSchedule.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAccordingSchedule.ImageAlign")));
			this.rbAccordingSchedule.ImageIndex = ((int)(resources.GetObject("rbAccordingSchedule.ImageIndex")));
			this.rbAccordingSchedule.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbAccordingSchedule.ImeMode")));
			this.rbAccordingSchedule.Location = ((System.Drawing.Point)(resources.GetObject("rbAccordingSchedule.Location")));
			this.rbAccordingSchedule.Name = "rbAccordingSchedule";
			this.rbAccordingSchedule.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbAccordingSchedule.RightToLeft")));
			this.rbAccordingSchedule.Size = ((System.Drawing.Size)(resources.GetObject("rbAccordingSchedule.Size")));
			this.rbAccordingSchedule.TabIndex = ((int)(resources.GetObject("rbAccordingSchedule.TabIndex")));
			this.rbAccordingSchedule.Text = resources.GetString("rbAccordingSchedule.Text");
			this.rbAccordingSchedule.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAccordingSchedule.TextAlign")));
			this.rbAccordingSchedule.Visible = ((bool)(resources.GetObject("rbAccordingSchedule.Visible")));
			this.rbAccordingSchedule.CheckedChanged += new System.EventHandler(this.rbAccordingSchedule_CheckedChanged);
			// 
			// SchedulePage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.rbAccordingSchedule);
			this.Controls.Add(this.gbAccordingSchedule);
			this.Controls.Add(this.rbNotScheduled);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SchedulePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.gbAccordingSchedule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udPauseMinutes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region event handling

		/// <summary>
		/// Decides by which control raised the event, not by its Checked state: any sender other
		/// than rbNotScheduled enables the group box.
		/// </summary>
		private void EnableControls(object sender)
		{
			gbAccordingSchedule.Enabled = ( sender != rbNotScheduled );
		}

		/// <summary>
		/// Shared by rbEvery, rbDaily and rbNotScheduled; radio buttons raise CheckedChanged when
		/// becoming checked and when becoming unchecked.
		/// </summary>
		private void rbNotScheduled_CheckedChanged_1(object sender, EventArgs e)
		{
			EnableControls(sender);
			// Tells the host that the page has unsaved edits.
			page.ActivateApply();
		}

		/// <summary>
		/// Shared by all seven weekday check boxes.
		/// </summary>
		private void cbSaturday_CheckedChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

		private void dtpDaily_ValueChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

		/// <summary>
		/// Also wired to both between-time pickers, so any change to the interval settings marks
		/// the page dirty.
		/// </summary>
		private void udPauseMinutes_ValueChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

    /// <summary>
    /// Catches keystrokes typed into the up-down box as well as its value changes.
    /// </summary>
    private void udPauseMinutes_KeyPress( object sender, KeyPressEventArgs e )
    {
      page.ActivateApply();
    }

    private void rbAccordingSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls(sender);
			// Switching to a schedule with neither sub-option chosen defaults to Daily, which in
			// turn raises rbDaily's handler.
			if (!rbDaily.Checked && !rbEvery.Checked)
				rbDaily.Checked=true;
			page.ActivateApply();
		}

		/// <summary>
		/// The Enabled flag is saved only for Every and Daily; onApply ignores it when not
		/// scheduled.
		/// </summary>
		private void cbEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
		#endregion
	}
}
