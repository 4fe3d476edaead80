using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards
{
	/// <summary>
	/// Last page of a wizard: shows what the earlier pages stored (<see cref="Summary"/>) and, on
	/// Finish, does the wizard's work (<see cref="Complete"/>) under the wait cursor. A lost server
	/// leaves only Back and Cancel; any other error is shown by <see cref="Failed"/>. Either keeps
	/// the wizard open.
	/// </summary>
	public abstract class SummaryPage : WizardPageExterior
	{
		private Label lblSummary = new Label();

		protected SummaryPage(Image watermark, string title, string description, int summaryHeight)
		{
			this.Name = GetType().Name;
			this.watermarkPicture.Image = watermark;
			this.titleLabel.Text = title;
			this.lblDescription.Text = description;
			this.lblDescription.Height = 40;
			lblSummary.BackColor = Color.LightGray;
			lblSummary.BorderStyle = BorderStyle.Fixed3D;
			lblSummary.Location = new Point(176, 120);
			lblSummary.Size = new Size(310, summaryHeight);
			Controls.Add(lblSummary);
		}

		/// <summary>
		/// The text of the summary, from the values in Settings.
		/// </summary>
		protected abstract string Summary();

		protected virtual void Complete()
		{
		}

		protected virtual void Failed(Exception ex)
		{
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			lblSummary.Text = Summary();
			SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		public override bool OnWizardFinish()
		{
			this.Parent.Cursor = Cursors.WaitCursor;
			try
			{
				Complete();
			}
			catch (SocketException)
			{
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			}
			catch (Exception ex)
			{
				Failed(ex);
				return false;
			}
			finally
			{
				this.Parent.Cursor = Cursors.Default;
			}
			return base.OnWizardFinish();
		}
	}
}
