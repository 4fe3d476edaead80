/*
 * Contract for controls that can supply a region built against a parent form.
 */
namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
	using System.Drawing;
	using System.Windows.Forms;

	public interface IRegionControl
	{
		bool AddToFormRegion {get; set;}
		Region MakeRegion(Form parent);
	}
}
