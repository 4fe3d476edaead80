using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Transformation.Data;
using System.Resources;

namespace LANSANIA.Transformation.UI.CodeEditor.Controls
{
	/// <summary>
	/// Shows the target and source properties of a mapping component on tabs.
	/// </summary>
	internal class PropertyInformation : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ResourceManager resources = new ResourceManager(typeof(PropertyInformation));
		/// <summary>
		/// Constructs PropertyInformation.
		/// </summary>
		/// <param name="componentID">Mapping component ID.</param>
		/// <param name="context">Designer control context.</param>
		public PropertyInformation(string componentID, LANSANIA.Transformation.UI.Data.DesignerControlContext context)
		{
			// The context has to be set before InitializePropertyInformation, which reads it to
			// find the component.
			this.context = context;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitializePropertyInformation(componentID);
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Name = "PropertyInformation";
			this.Size = new System.Drawing.Size(840, 208);
		}
		#endregion

		#region Private/Protected Members

		private LANSANIA.Transformation.UI.Data.DesignerControlContext context;

		/// <summary>
		/// Initializes PropertyInformation.
		/// </summary>
		/// <param name="componentID">Mapping component ID.</param>
		private void InitializePropertyInformation(string componentID)
		{
			LANSANIA.Transformation.UI.Controls.IMappingComponent mappingComponent = context.ForwardDiagram.MappingContainer.FindComponent(componentID);

			TransformationProperty mainProperty;
			TransformationProperty[] allProperties;

			// mainProperty fills the target tab and allProperties fills the source tabs.
			mappingComponent.ExtractProperties(out mainProperty, out allProperties);

			TabControl tabControl = new TabControl();
			tabControl.Dock = DockStyle.Fill;

			LANSANIA.Transformation.UI.Controls.PropertyControl control = new LANSANIA.Transformation.UI.Controls.PropertyControl();

			control.Property = mainProperty;
			control.Dock = DockStyle.Fill;

			// The target tab always comes first, titled with its property name in brackets.
			TabPage tabPage = new TabPage(resources.GetString("targetText") + " (" + mainProperty.Name + ")");
			tabPage.Controls.Add(control);

			tabControl.Controls.Add(tabPage);

			// A null or empty source array leaves only the target tab.
			if (allProperties != null && allProperties.Length != 0)
			{
				for (int i = 0; i < allProperties.Length; i++)
				{
					control = new LANSANIA.Transformation.UI.Controls.PropertyControl();

					control.Property = allProperties[i];
					control.Dock = DockStyle.Fill;

					// Source tabs are numbered from 1 in array order. For example, the first title
					// reads "1. ", then the source text, then the property name in brackets.
					tabPage = new TabPage((i+1) + ". " + resources.GetString("sourceText") + " (" + allProperties[i].Name + ")");
					tabPage.Controls.Add(control);

					tabControl.Controls.Add(tabPage);
				}
			}

			// The tab control is added only once all pages exist, and it fills the whole control.
			this.Controls.Add(tabControl);
		}

		#endregion
	}
}
