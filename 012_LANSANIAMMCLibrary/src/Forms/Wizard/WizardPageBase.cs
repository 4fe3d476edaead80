using System;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library.Forms.Wizard
{
	/// <summary>
	/// Zusammenfassung für WizardPageBase.
	/// </summary>
	public class WizardPageBase : UserControl
	{
		private WizardButton flags;
		public WizardButton Flags {
			get { return flags; }
		}

		/// <summary>
		/// Default return value of OnWizardBack and OnWizardNext; the wizard form decides how an
		/// empty target is handled.
		/// </summary>
		public const string NextPage = "";

		protected WizardFormBase Wizard {
			// Returns null when the page has no parent, and throws InvalidCastException if the
			// parent is not a WizardFormBase.
			get { return (WizardFormBase) Parent; }
		}

		/// <summary>
		/// The values the wizard's pages share (WizardFormBase.Settings).
		/// </summary>
		protected System.Collections.Hashtable Settings {
			get { return Wizard.Settings; }
		}

		public WizardPageBase ()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent ();
		}


		private void InitializeComponent ()
		{
			// 
			// WizardPageBase
			// 
			this.Name = "WizardPageBase";
			this.Size = new System.Drawing.Size(497, 313);
		}


		/// <summary>
		/// Stores the flags before raising the event, so handlers read the new value through Flags.
		/// The event args are null.
		/// </summary>
		protected void SetWizardButtons (WizardButton flags) {
			this.flags = flags;
			if (onWizardButtonSet != null) onWizardButtonSet (this, null);
		}


		public event EventHandler OnWizardButtonSet {
			add { onWizardButtonSet += value; }
			remove { onWizardButtonSet -= value; }
		}
		private event EventHandler onWizardButtonSet;

		public virtual bool OnKillActive ()
		{
			// Leaving the page is refused when Control.Validate returns false.
			return Validate ();
		}


		/// <summary>
		/// Whether the page's input allows going on; pages use it to choose the buttons.
		/// </summary>
		protected virtual bool CheckEnabled ()
		{
			return true;
		}


		public virtual bool OnSetActive()
		{
			return true;
		}


		public virtual string OnWizardBack()
		{
			return NextPage;
		}


		public virtual bool OnWizardFinish()
		{
			return true;
		}


		public virtual string OnWizardNext()
		{
			return NextPage;
		}
	}
}
