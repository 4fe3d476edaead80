/*
 * Builds the new-collaboration wizard. Designer resources are applied first. Then five pages are
 * added in one call, in the order listed: the start page captioned "Collaboration", admin mail,
 * web service root URL, collaboration name, and the completion page.
 */
#region using

using LANSANIA.MMC.Library.Forms.Wizard;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

#endregion


namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
  public class WizardForm : LANSANIA.MMC.Library.Forms.Wizard.WizardFormBase
  {
    private System.ComponentModel.IContainer components = null;

    public WizardForm() : base(){
      InitializeComponent();
      Controls.AddRange(new Control[] {new StartPage("Collaboration"), new AdminMailPage(), new WebServiceRootUrl(), new CollaborationNamePage(), new CompletePage()});
      }
    
    protected override void Dispose(bool disposing){
      if (disposing){
        if (components != null) components.Dispose();
      }
      base.Dispose(disposing);
      }

    #region Component Designer generated code
    private void InitializeComponent(){
      ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardForm));
      this.SuspendLayout();
      resources.ApplyResources(this, "$this");
      this.Name = "WizardForm";
      this.Load += new System.EventHandler(this.WizardForm_Load);
      this.ResumeLayout(false);
      }
    #endregion

    #region Event Handlers
    private void WizardForm_Load(object sender, System.EventArgs e){
      // Replaces any icon set by the resource pass with the branded medium application icon once
      // the form loads.
      this.Icon=LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
      }
    #endregion

    }
  }
