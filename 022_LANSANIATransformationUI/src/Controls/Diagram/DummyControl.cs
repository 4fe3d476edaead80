using System.ComponentModel;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.Diagram
{
	internal class DummyControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public DummyControl()
		{
			InitializeComponent();
			
			// Selectable lets this control take focus.
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        
	}
}
