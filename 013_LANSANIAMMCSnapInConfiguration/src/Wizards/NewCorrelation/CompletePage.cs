/*
 * Final page of the new-correlation wizard. When it is shown, it reads the choices that earlier
 * pages saved in the shared Settings dictionary and builds a tab-separated summary in lblSummary.
 * On Finish it reads those keys again, along with the input-type, identifier-type and category
 * keys, and uses defaults for any key that is absent. It then calls
 * CorrelationsModel.AddNewCorrelation and stores the new model and the editor checkbox state back
 * in Settings. OnSetActive has to run before OnWizardFinish because it loads the correlationsModel
 * field that Finish depends on. On any failure a message box is shown and false is returned, so
 * the wizard stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Exceptions;

using LANSANIA.Adapter.Integration;
using System.Net.Sockets;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	/// <summary>
	/// CompletePage.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		#region Variables

		#region Private

		/// <summary>
		/// Read-only summary rebuilt on every activation from whichever Settings keys are present.
		/// </summary>
		private Label lblSummary;
		private Label lblSummaryDescription;

		/// <summary>
		/// Its Checked state at Finish is stored in Settings as the boolean
		/// "CallCorrelationeditor".
		/// </summary>
		private CheckBox cbCorrelationEdititingCall;

		#region Designer dependent variables

		private System.ComponentModel.IContainer components = null;

		#endregion

		#endregion

        /// <summary>
        /// Comes from Settings["CorrelationsModel"] with an 'as' cast, so it is null if that entry
        /// is missing or of another type. Finish uses it both to add the correlation and to log
        /// unexpected errors.
        /// </summary>
        private CorrelationsModel correlationsModel;

		#endregion Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="CompletePage"/>.
		/// </summary>
		public CompletePage()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Overrides

		/// <summary>
		/// Called before the conforming <see cref="Form"/> is display in the wizard.
		/// </summary>
		/// <returns><b>True</b> if the page is successfully activated; otherwise, <b>false</b>.</returns>
		public override bool OnSetActive()
		{
            // If the base page refuses activation, none of this page's data is loaded.
            if (!base.OnSetActive())
            {
                return false;
            }
            try
            {
                // Initialize the page data
                this.correlationsModel = this.Settings["CorrelationsModel"] as CorrelationsModel;
                // The text is cleared first so that reaching this page again through Back and Next
                // does not add the lines twice.
                this.lblSummary.Text = "";

                // Each line is added only when an earlier page stored its key. A key holding an
                // unexpected type throws InvalidCastException, which is not caught here because
                // only SocketException is handled.
                if (this.Settings.ContainsKey("CorrelationDisplayName") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_CorrelatioName.GetString() + "\t" + (string)this.Settings["CorrelationDisplayName"] + Environment.NewLine;
                if (this.Settings.ContainsKey("SourceApplication") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_SourceApplication.GetString() + "\t" + ((ApplicationInfo)this.Settings["SourceApplication"]).DisplayName + Environment.NewLine;
                if (this.Settings.ContainsKey("SourceIdentityProviderName") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_SourceIdentityProviderName.GetString() + "\t" + this.Settings["SourceIdentityProviderName"] + Environment.NewLine;
                if (this.Settings.ContainsKey("TargetApplication") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_TargetApplication.GetString() + "\t" + ((ApplicationInfo)this.Settings["TargetApplication"]).DisplayName + Environment.NewLine;
                // The target identity provider line ends with an extra blank line, which separates
                // the endpoint details from the direction, type and method lines below.
                if (this.Settings.ContainsKey("TargetIdentityProviderName") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_TargetIdentityProviderName.GetString() + "\t" + this.Settings["TargetIdentityProviderName"] + Environment.NewLine + Environment.NewLine;
                // These three lines map enum values to fixed English words. Only Bidrectional
                // shows "Bidirectional", and every other direction shows "Unidirectional";
                // likewise non-ExpressionBased shows "TableBased" and non-CSharpCodeEditor shows
                // "Field Level Mapping".
                if (this.Settings.ContainsKey("CorrelationDirection") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_CorrelationDirection.GetString() + "\t" + ((CorrelationDirection)this.Settings["CorrelationDirection"] == CorrelationDirection.Bidrectional ? "Bidirectional" : "Unidirectional") + Environment.NewLine;
                if (this.Settings.ContainsKey("CorrelationType") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_CorrelationType.GetString() + "\t" + ((LANSANIA.Adapter.Integration.CorrelationType)this.Settings["CorrelationType"] == LANSANIA.Adapter.Integration.CorrelationType.ExpressionBased ? "ExpressionBased" : "TableBased") + Environment.NewLine;
                if (this.Settings.ContainsKey("CorrelationDefinitionMethod") == true)
                    this.lblSummary.Text += Resource_Wizard_Correlation_DefinitionMethod.GetString() + "\t" + ((CorrelationDefinitionMethod)this.Settings["CorrelationDefinitionMethod"] == CorrelationDefinitionMethod.CSharpCodeEditor ? "CSharp Code Editor" : "Field Level Mapping") + Environment.NewLine;
            }
            catch (SocketException)
            {
                // A SocketException is treated as a lost server connection. The warning is shown
                // and both Back and Finish are disabled.
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
                // Returning false tells the wizard the page did not activate.
                return false;
            }
            // Set the wizard buttons
            this.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
			return true;
		}

		/// <summary>
		/// Represent the method that will handle when the user clicked the back button of the wizard.
		/// </summary>
		/// <returns>Where to go when the back button is pressed.</returns>
		public override string OnWizardBack()
		{
            return base.OnWizardBack();                    
		}

		/// <summary>
		/// Represent the method that will handle when the user clicked the finish button of the wizard.
		/// </summary>
		/// <returns></returns>
		public override bool OnWizardFinish()
		{			
            // These are the defaults for keys earlier pages did not store: bidirectional,
            // table-based, ProvidedByAnAISComponent inputs, the Identity full type name for both
            // identifiers, null application and provider names, and an empty category.
            CorrelationDirection correlationDirection= CorrelationDirection.Bidrectional;
            LANSANIA.Adapter.Integration.CorrelationType correlationType = LANSANIA.Adapter.Integration.CorrelationType.TableBased;
            CorrelationInputType sourceCorrelationInputType= CorrelationInputType.ProvidedByAnAISComponent;
            CorrelationInputType targetCorrelationInputType= CorrelationInputType.ProvidedByAnAISComponent;
            string sourceTypeName = typeof(Identity).FullName;
            string targetTypeName  = typeof(Identity).FullName;
            string correlationName;
            string correlationDescription;
            string sourceApplicationName = null;
            string sourceIdentityProviderName = null;
            string targetApplicationName = null;
            string targetIdentityProviderName = null;
            string correlationCategory = "";
            ((WizardForm)this.Parent).Cursor = Cursors.WaitCursor;
            try
            {

                // Set Initial Values
                correlationName = (string)this.Settings["CorrelationName"];

                correlationDescription = (string)this.Settings["Description"];
                if (this.Settings.ContainsKey("SourceApplication") == true)
                    sourceApplicationName = ((ApplicationInfo)this.Settings["SourceApplication"]).DisplayName;
                if (this.Settings.ContainsKey("SourceIdentityProviderName") == true)
                    sourceIdentityProviderName = (string)this.Settings["SourceIdentityProviderName"];
                if (this.Settings.ContainsKey("TargetApplication") == true)
                    targetApplicationName = ((ApplicationInfo)this.Settings["TargetApplication"]).DisplayName;
                if (this.Settings.ContainsKey("TargetIdentityProviderName") == true)
                    targetIdentityProviderName = (string)this.Settings["TargetIdentityProviderName"];
                if (this.Settings.ContainsKey("CorrelationDirection") == true)
                    correlationDirection = (CorrelationDirection)this.Settings["CorrelationDirection"];
                if (this.Settings.ContainsKey("CorrelationType") == true)
                    correlationType = (LANSANIA.Adapter.Integration.CorrelationType)this.Settings["CorrelationType"];
                if (this.Settings.ContainsKey("SourceCorrelationInputType") == true)
                    sourceCorrelationInputType = (CorrelationInputType)this.Settings["SourceCorrelationInputType"];
                if (this.Settings.ContainsKey("TargetCorrelationInputType") == true)
                    targetCorrelationInputType = (CorrelationInputType)this.Settings["TargetCorrelationInputType"];
                if (this.Settings.ContainsKey("Category") == true)
                    correlationCategory = (string)this.Settings["Category"];
                bool isCorrelationEditorcalled=false;

                // The checkbox is only recorded here; this page does not open the editor itself.
                if (this.cbCorrelationEdititingCall.Checked == true)
                {
                    isCorrelationEditorcalled = true;
                }
                // The identifier type name changes only for Integer or Text. For example, Integer
                // gives "System.Int32" and Text gives "System.String"; any other value keeps the
                // Identity type name.
                if (this.Settings.ContainsKey("CorrelationSourceManuallyIdentifierType") == true)
                {
                    if ((CorrelationManuallyIdentifierType)this.Settings["CorrelationSourceManuallyIdentifierType"] == CorrelationManuallyIdentifierType.Integer)
                    { sourceTypeName = typeof(Int32).FullName; }
                    if ((CorrelationManuallyIdentifierType)this.Settings["CorrelationSourceManuallyIdentifierType"] == CorrelationManuallyIdentifierType.Text)
                    { sourceTypeName = typeof(string).FullName; }
                }
                if (this.Settings.ContainsKey("CorrelationTargetManuallyIdentifierType") == true)
                {
                    if ((CorrelationManuallyIdentifierType)this.Settings["CorrelationTargetManuallyIdentifierType"] == CorrelationManuallyIdentifierType.Integer)
                    { targetTypeName = typeof(Int32).FullName; }
                    if ((CorrelationManuallyIdentifierType)this.Settings["CorrelationTargetManuallyIdentifierType"] == CorrelationManuallyIdentifierType.Text)
                    { targetTypeName = typeof(string).FullName; }
                }               

                // Exceptions thrown by AddNewCorrelation are sorted by the catch blocks below into
                // naming, licence, connection and general failures.
                CorrelationModel correlationModel = this.correlationsModel.AddNewCorrelation(
                    correlationName,
                    correlationDescription,
                    sourceApplicationName,
                    sourceIdentityProviderName,
                    targetApplicationName,
                    targetIdentityProviderName,
                    correlationDirection,
                    correlationType,
                    sourceCorrelationInputType,
                    targetCorrelationInputType,
                    sourceTypeName, targetTypeName,
                    correlationCategory);
                // Save the page data
                this.Settings.Add("CorrelationModel", correlationModel);
                this.Settings.Add("CallCorrelationeditor", isCorrelationEditorcalled);
            }            
            catch (NamingConflictException)
            {
                // A duplicate name returns false, so the wizard stays open and the user can go
                // back and change the name.
                MessageBox.Show(this,Resource_Wizard_Correlation_ExistsAlready.GetString(),Resource_Wizard_Correlation_ExistsAlreadyCaption.GetString(),MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException licenseException)
            {
                // The licence exception's own message is shown unchanged.
                MessageBox.Show(this,licenseException.Message, Resource_LicenseException_Caption.GetString(),MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (SocketException )
            {
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Same lost-connection handling as in OnSetActive: Back and Finish are disabled.
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);
                return false;
            }
            catch (Exception exception)
            {
                // Logging goes through correlationsModel.LogManager, which relies on the field
                // loaded during OnSetActive.
                this.correlationsModel.LogManager.Append(exception, "Exception on adding new Correlation");
                MessageBox.Show(this, Resource_Wizard_Correlation_CantCreate.GetString(), 
                    Resource_Wizard_Correlation_CantCreateCaption.GetString(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                ((WizardForm)this.Parent).Cursor = Cursors.Default;
            }
            
			// The base finish step is reached only when the correlation was added and both
			// Settings entries were stored.
			return base.OnWizardFinish();
		}

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null unless the designer created it, so the check avoids a null
			// dereference.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overrides

		#region Designer dependent methods

		/// <summary>
		/// Creates the summary label, its caption and the checkbox, and applies localized layout
		/// from the resources. Each SetChildIndex(…, 0) call moves its control to the front, so the
		/// checkbox ends up topmost.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
            this.lblSummary = new System.Windows.Forms.Label();
            this.lblSummaryDescription = new System.Windows.Forms.Label();
            this.cbCorrelationEdititingCall = new System.Windows.Forms.CheckBox();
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
            // cbCorrelationEdititingCall
            // 
            resources.ApplyResources(this.cbCorrelationEdititingCall, "cbCorrelationEdititingCall");
            this.cbCorrelationEdititingCall.Name = "cbCorrelationEdititingCall";
            // 
            // CompletePage
            // 
            this.Controls.Add(this.cbCorrelationEdititingCall);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblSummaryDescription);
            resources.ApplyResources(this, "$this");
            this.Name = "CompletePage";
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.watermarkPicture, 0);
            this.Controls.SetChildIndex(this.lblSummaryDescription, 0);
            this.Controls.SetChildIndex(this.lblSummary, 0);
            this.Controls.SetChildIndex(this.cbCorrelationEdititingCall, 0);
            ((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion Designer dependent methods
    }
}
