/*
 * Offers a choice between text and number for the target values. The choice is carried in Settings
 * as a CorrelationManuallyIdentifierType value, not as radio-button state. OnSetActive turns a
 * stored value back into the buttons, and OnWizardNext turns the buttons into a value. Number is
 * the choice when nothing was stored.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
    using LANSANIA.MMC.Library.Forms.Wizard;
    using LANSANIA.MMC.SnapIn.Configuration.Resources;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Wizard page that picks the data type of the manually entered target values of a table-based
    /// correlation, the counterpart of CorrelationTableBasedIdentifierTypeSource. The choice is
    /// stored in Settings under "CorrelationTargetManuallyIdentifierType".
    /// </summary>
    public class CorrelationTableBasedIdentifierTypeTarget : WizardPageInterior
    {
        private RadioButton rbString = new RadioButton();
        private RadioButton rbInteger = new RadioButton();

        public CorrelationTableBasedIdentifierTypeTarget()
        {
            this.Name = "CorrelationTableBasedIdentifierTypeTarget";
            this.headerPicture.Image = Resource_Image_Correlation_Large.GetImage();
            this.titleLabel.Text = Resource_Wizard_NewCorrelation_IdentifierTypeTarget_Title.GetString();
            this.subtitleLabel.Text = Resource_Wizard_NewCorrelation_IdentifierTypeTarget_SubTitle.GetString();
            this.rbString.Text = Resource_Wizard_NewCorrelation_IdentifierType_Text.GetString();
            this.rbString.Location = new Point(48, 90);
            this.rbString.Size = new Size(300, 20);
            this.rbInteger.Text = Resource_Wizard_NewCorrelation_IdentifierType_Number.GetString();
            this.rbInteger.Location = new Point(48, 118);
            this.rbInteger.Size = new Size(300, 20);
            // Number starts selected, so a user who never touches the page still stores Number.
            this.rbInteger.Checked = true;
            base.Controls.AddRange(new Control[] { this.rbString, this.rbInteger });
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            // A stored choice is shown again and then removed, so OnWizardNext can add it afresh.
            if (base.Settings.ContainsKey("CorrelationTargetManuallyIdentifierType"))
            {
                // Any stored value other than Text selects the integer button.
                this.rbString.Checked = ((CorrelationManuallyIdentifierType) base.Settings["CorrelationTargetManuallyIdentifierType"]).Equals(CorrelationManuallyIdentifierType.Text);
                // Clearing rbString does not check rbInteger by itself, so the other button is set
                // to the opposite value explicitly.
                this.rbInteger.Checked = !this.rbString.Checked;
                base.Settings.Remove("CorrelationTargetManuallyIdentifierType");
            }
            base.SetWizardButtons(WizardButton.Back | WizardButton.Next);
            return true;
        }

        public override string OnWizardNext()
        {
            // Removing before adding means the Add never meets an existing key, whatever happened
            // to Settings after OnSetActive ran.
            base.Settings.Remove("CorrelationTargetManuallyIdentifierType");
            // A checked rbString maps to Text and anything else maps to Number. The enum value is
            // stored, not the button text.
            base.Settings.Add("CorrelationTargetManuallyIdentifierType", this.rbString.Checked ? CorrelationManuallyIdentifierType.Text : CorrelationManuallyIdentifierType.Number);
            return base.OnWizardNext();
        }
    }
}
