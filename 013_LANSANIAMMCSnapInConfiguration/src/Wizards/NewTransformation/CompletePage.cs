using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
	/// <summary>
	/// Zusammenfassung und Abschlussseite.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.Label lblSummaryDescription;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Label label5;
		private Models.TransformationsModel transformationsModel;

		/// <summary>
		/// Erstellt eine neue Instanz der Klasse CompletePage.
		/// </summary>
		public CompletePage()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Method is called when the page becomes the active page.
		/// </summary>
		/// <returns>Returns true if the page becomes active, else false.</returns>
		public override bool OnSetActive()
		{
			// If the base refuses activation, the page stays inactive and the summary is not
			// rebuilt.
			if (!base.OnSetActive()) return false;

			// The summary is rebuilt from scratch on each activation, so going Back and then Next
			// again never duplicates lines.
			lblSummary.Text = "";

			// A lost server connection while building the summary disables every wizard button and
			// keeps this page from becoming active.
			try
			{

				// get transformationsModel
				transformationsModel = Settings["TransformationsModel"] as Configuration.Models.TransformationsModel;

				//codeLanguage
				if (Settings.ContainsKey("CodeLanguage"))
				{
					// Remove before Add so the key holds exactly one value; CodeLanguage is always
					// reset to 0 whenever this page is shown.
					Settings.Remove("CodeLanguage");
				}
				Settings.Add("CodeLanguage", 0);


				// name
				if (Settings.ContainsKey("TransformationName"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Transformation_Name.GetString()
						+ "\t" + (string)Settings["TransformationName"] + Environment.NewLine;


				// source application
				if (Settings.ContainsKey("SourceApplication"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Transformation_SourceApplication.GetString()
						+ "\t" + ((Server.Definition.Models.ApplicationInfo)Settings["SourceApplication"]).DisplayName + Environment.NewLine;


				// source entity
				if (Settings.ContainsKey("SourceEntity"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Transformation_SourceEntity.GetString()
						+ "\t" + ((Server.Definition.Models.EntityInfo)Settings["SourceEntity"]).DisplayName + Environment.NewLine;


				// target application
				if (Settings.ContainsKey("TargetApplication"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Transformation_TargetApplication.GetString()
						+ "\t" + ((Server.Definition.Models.ApplicationInfo)Settings["TargetApplication"]).DisplayName + Environment.NewLine;


				// target entity
				if (Settings.ContainsKey("TargetEntity"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Transformation_TargetEntity.GetString()
						+ "\t" + ((Server.Definition.Models.EntityInfo)Settings["TargetEntity"]).DisplayName + Environment.NewLine;

				// description
				if (Settings.ContainsKey("Description"))
					lblSummary.Text = lblSummary.Text + Resources.Resource_Wizard_Description.GetString() + "\t"
						+ (string)Settings["Description"];

			}
			catch (System.Net.Sockets.SocketException)
			{
				MessageBox.Show(this,
					Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
					Resources.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// disable all buttons
				SetWizardButtons(WizardButton.None);
				return false;
			}

			// This is the last page, so Next stays disabled and only Back and Finish are offered.
			SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			return true;
		} // OnSetActive()

		/// <summary>
		/// Method is called when page is active and the Back button gets clicked.
		/// </summary>
		/// <returns>Returns the ID of the page that should become active or the empty string 
		/// indicating that the Back button should be disabled.</returns>
		public override string OnWizardBack()
		{
			// A missing flag counts as false.
			bool useExistingTransformation = false;
			if ( (Settings.ContainsKey("UseExistingTransformation"))
					 && ((bool)Settings["UseExistingTransformation"]) )
			{
				useExistingTransformation = true;
			}

			if (useExistingTransformation)
			{
				// The flag is cleared so a later pass through the wizard takes the normal Back
				// route unless an earlier page sets it again.
				Settings.Remove("UseExistingTransformation");
				return "TransformationSelection";
			}
			else
			{
				return base.OnWizardBack();
			}
		}

		/// <summary>
		/// Method is called when page is active and is Finish button gets clicked.
		/// </summary>
		/// <returns>Returns true if finishing the wizard is allowed.</returns>
		public override bool OnWizardFinish()
		{
			((WizardForm)this.Parent).Cursor = Cursors.WaitCursor;
			// Every failure returns false so the wizard stays open. Naming and licence errors
			// leave Back and Finish usable for a retry, while a lost connection disables all
			// buttons. On success the new model is stored under "TransformationModel".
			try
			{
				// create the new transformation
				string description = (string)Settings["Description"];
				string name = (string)Settings["TransformationName"];
				string category;
				
				// The server gets the internal Name, while the summary shows DisplayName.
				string sourceApp = ((Server.Definition.Models.ApplicationInfo)Settings["SourceApplication"]).Name;
				Server.Definition.Models.EntityInfo sourceEntity = (Server.Definition.Models.EntityInfo)Settings["SourceEntity"];
				
				string targetApp = ((Server.Definition.Models.ApplicationInfo)Settings["TargetApplication"]).Name;;
				Server.Definition.Models.EntityInfo targetEntity =
					(Server.Definition.Models.EntityInfo)Settings["TargetEntity"];
				// OnSetActive always stores this key, so it is present once the page has been
				// shown.
				int codeLanguage = (int)Settings["CodeLanguage"];
				// Each value read here must have the cast type, and the application entries must
				// not be null. Otherwise the general handler below reports the mapping as not
				// creatable.
				category = (string)Settings["Category"];
				
				// Add new Transformation to Database
				// get a new Transformation
				Models.TransformationModel tm = this.transformationsModel.AddNewTransformation(name, description,
                                                    sourceApp, sourceEntity, targetApp, targetEntity, codeLanguage, category);
				// get a reference for later use
				Settings.Add("TransformationModel", tm);

			}
			catch (Server.Definition.Services.Exceptions.NamingConflictException)
			{
				// Returning false keeps Back enabled, so the user can go back and choose another
				// name.
				System.Windows.Forms.MessageBox.Show(this,
					LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Wizard_Transformation_AlreadyExists.GetString(),
					LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Wizard_Transformation_AlreadyExistsCaption.GetString(),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);

				// stay in this dialog
				return false;
			}
			catch (Server.Definition.Services.Exceptions.LicenseException lex)
			{
				MessageBox.Show(this,	lex.Message, Resources.Resource_LicenseException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				// stay in this dialog
				return false;
			}
			catch (System.Net.Sockets.SocketException)
			{
				MessageBox.Show(this,	Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
					Resources.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// disable all buttons
				SetWizardButtons(WizardButton.None);
				// stay in this dialog
				return false;
			}
			catch (Exception ex)
			{
				// The exception is logged here because the message box shows only a generic text.
				this.transformationsModel.LogManager.Append(ex, "Exception on adding new Transformation");

				System.Windows.Forms.MessageBox.Show(this,
					LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Wizard_Transformation_CantCreate.GetString(),
					LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Wizard_Transformation_CantCreate_Caption.GetString(),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);

				// stay in this wizard
				return false;
			}
			finally
			{
				((WizardForm)this.Parent).Cursor = Cursors.Default;
			}



			// This is reached only when the mapping was created without an exception.
			return base.OnWizardFinish();
		} // OnWizardFinish()

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
			this.lblSummary = new System.Windows.Forms.Label();
			this.lblSummaryDescription = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			// 
			// lblSummary
			// 
			this.lblSummary.BackColor = System.Drawing.Color.LightGray;
			this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblSummary, "lblSummary");
			this.lblSummary.Name = "lblSummary";
			// 
			// lblSummaryDescription
			// 
			resources.ApplyResources(this.lblSummaryDescription, "lblSummaryDescription");
			this.lblSummaryDescription.Name = "lblSummaryDescription";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// CompletePage
			// 
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblSummary);
			this.Controls.Add(this.lblSummaryDescription);
			resources.ApplyResources(this, "$this");
			this.Name = "CompletePage";
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.watermarkPicture, 0);
			this.Controls.SetChildIndex(this.lblSummaryDescription, 0);
			this.Controls.SetChildIndex(this.lblSummary, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	} // CompletePage
} // namespace
