/*
 * Wizard page where the user picks how correlation works: expression-driven, or table-driven with
 * a unidirectional or bidirectional direction. The choice is kept in the shared Settings under
 * CorrelationType and CorrelationDirection. OnSetActive copies stored values into the radio
 * buttons and removes the keys, and OnWizardNext writes them back. The CheckedChanged handlers
 * keep the two groups consistent, and each one recomputes the Back/Next buttons through
 * CheckEnabled.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
    using LANSANIA.Adapter.Integration;
    using LANSANIA.MMC.Library.Forms.Wizard;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class CorrelationCharacteristicsPage : WizardPageInterior
    {
        private Label label2;
        private Panel panel1;
        private Label label1;
        private RadioButton rbBidirectional;
        private RadioButton rbTableBasedCorrelation;
        private RadioButton rbUnidirectional;
        private RadioButton rbExpressionBasedCorrelation;
        private IContainer components;

        /// <summary>
        /// The direction buttons sit inside panel1, while the two type buttons are direct children
        /// of the page. Windows Forms therefore treats them as two separate radio groups, so
        /// checking Bidirectional does not uncheck Table-based.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CorrelationCharacteristicsPage));
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.rbUnidirectional = new RadioButton();
            this.rbBidirectional = new RadioButton();
            this.rbTableBasedCorrelation = new RadioButton();
            this.rbExpressionBasedCorrelation = new RadioButton();
            ((ISupportInitialize) this.headerPicture).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.titleLabel, "titleLabel");
            resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
            this.label1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.panel1.Controls.Add(this.rbUnidirectional);
            this.panel1.Controls.Add(this.rbBidirectional);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.rbUnidirectional, "rbUnidirectional");
            this.rbUnidirectional.Name = "rbUnidirectional";
            this.rbUnidirectional.CheckedChanged += new EventHandler(this.rbUnidirectional_CheckedChanged);
            resources.ApplyResources(this.rbBidirectional, "rbBidirectional");
            this.rbBidirectional.Name = "rbBidirectional";
            this.rbBidirectional.CheckedChanged += new EventHandler(this.rbBidirectional_CheckedChanged);
            resources.ApplyResources(this.rbTableBasedCorrelation, "rbTableBasedCorrelation");
            this.rbTableBasedCorrelation.Name = "rbTableBasedCorrelation";
            this.rbTableBasedCorrelation.CheckedChanged += new EventHandler(this.rbTableBasedCorrelation_CheckedChanged);
            resources.ApplyResources(this.rbExpressionBasedCorrelation, "rbExpressionBasedCorrelation");
            this.rbExpressionBasedCorrelation.Name = "rbExpressionBasedCorrelation";
            this.rbExpressionBasedCorrelation.CheckedChanged += new EventHandler(this.rbExpressionBasedCorrelation_CheckedChanged);
            base.Controls.Add(this.rbExpressionBasedCorrelation);
            base.Controls.Add(this.rbTableBasedCorrelation);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "CorrelationCharacteristicsPage";
            base.Controls.SetChildIndex(this.label1, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.rbTableBasedCorrelation, 0);
            base.Controls.SetChildIndex(this.rbExpressionBasedCorrelation, 0);
            base.Controls.SetChildIndex(this.headerPanel, 0);
            base.Controls.SetChildIndex(this.headerSeparator, 0);
            base.Controls.SetChildIndex(this.titleLabel, 0);
            base.Controls.SetChildIndex(this.subtitleLabel, 0);
            base.Controls.SetChildIndex(this.headerPicture, 0);
            ((ISupportInitialize) this.headerPicture).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public CorrelationCharacteristicsPage()
        {
            this.InitializeComponent();
            this.headerPicture.Image = Resources.Resource_Image_Correlation_Large.GetImage();
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }
            // Restored values are removed so OnWizardNext can add them again. The direction is
            // restored only when a type was stored, and before the type, because the direction
            // handlers check table-based matching.
            if (base.Settings.ContainsKey("CorrelationType"))
            {
                if (base.Settings.ContainsKey("CorrelationDirection"))
                {
                    this.rbBidirectional.Checked = ((CorrelationDirection) base.Settings["CorrelationDirection"]).Equals(CorrelationDirection.Bidrectional);
                    this.rbUnidirectional.Checked = ((CorrelationDirection) base.Settings["CorrelationDirection"]).Equals(CorrelationDirection.UniDirectional);
                    base.Settings.Remove("CorrelationDirection");
                }
                // Both type buttons are set from one stored value. For example, TableDriven
                // unchecks Expression and checks Table, and the Table handler then re-enables the
                // direction buttons.
                this.rbExpressionBasedCorrelation.Checked = ((CorrelationType) base.Settings["CorrelationType"]).Equals(CorrelationType.ExpressionDriven);
                this.rbTableBasedCorrelation.Checked = ((CorrelationType) base.Settings["CorrelationType"]).Equals(CorrelationType.TableDriven);
                base.Settings.Remove("CorrelationType");
            }
            else
            {
                // With no stored choice the page defaults to table-driven and bidirectional.
                // Bidirectional is re-enabled first because the expression handler may have
                // disabled it.
                this.rbTableBasedCorrelation.Enabled = true;
                this.rbTableBasedCorrelation.Checked = true;
                this.rbBidirectional.Enabled = true;
                this.rbBidirectional.Checked = true;
            }
            // Back is always offered; Next is offered only when CheckEnabled accepts the current
            // selection.
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            return true;
        }

        public override string OnWizardNext()
        {
            // Expression-driven matching always records UniDirectional as its direction, whatever
            // the disabled direction buttons show. Both keys are removed first so that Add never
            // meets an existing key.
            if (this.rbExpressionBasedCorrelation.Checked)
            {
                base.Settings.Remove("CorrelationType");
                base.Settings.Remove("CorrelationDirection");
                base.Settings.Add("CorrelationType", CorrelationType.ExpressionDriven);
                base.Settings.Add("CorrelationDirection", CorrelationDirection.UniDirectional);
                return base.OnWizardNext();
            }
            // The table-driven path adds without removing, relying on OnSetActive having already
            // taken both keys out.
            base.Settings.Add("CorrelationType", CorrelationType.TableDriven);
            if (this.rbBidirectional.Checked)
            {
                base.Settings.Add("CorrelationDirection", CorrelationDirection.Bidrectional);
                return base.OnWizardNext();
            }
            base.Settings.Add("CorrelationDirection", CorrelationDirection.UniDirectional);
            return base.OnWizardNext();
        }

        public override string OnWizardBack()
        {
            // Expects an earlier page to have stored TargetCorrelationInputType. When that value
            // is ExpressionDriven, Back jumps to the page named CorrelationTableBasedTargetPage
            // instead of the default previous page.
            if (((CorrelationInputType) base.Settings["TargetCorrelationInputType"]) == CorrelationInputType.ExpressionDriven)
            {
                return "CorrelationTableBasedTargetPage";
            }
            return base.OnWizardBack();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override bool CheckEnabled()
        {
            // Next is valid for expression-driven alone, or for table-driven once a direction is
            // chosen.
            return (this.rbExpressionBasedCorrelation.Checked || (this.rbTableBasedCorrelation.Checked && (this.rbUnidirectional.Checked || this.rbBidirectional.Checked)));
        }

        private void rbExpressionBasedCorrelation_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            // Direction is not used for expression-driven matching, so its buttons are disabled
            // but keep their checked state.
            this.rbUnidirectional.Enabled = false;
            this.rbBidirectional.Enabled = false;
        }

        private void rbTableBasedCorrelation_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            this.rbUnidirectional.Enabled = true;
            this.rbBidirectional.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck. Either way, touching a direction forces
        /// the type to table-driven, the only type that stores a chosen direction.
        /// </summary>
        private void rbBidirectional_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            this.rbTableBasedCorrelation.Checked = true;
            this.rbExpressionBasedCorrelation.Checked = false;
        }

        private void rbUnidirectional_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            this.rbTableBasedCorrelation.Checked = true;
            this.rbExpressionBasedCorrelation.Checked = false;
        }
    }
}
