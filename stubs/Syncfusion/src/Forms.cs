// Stand-in for Syncfusion.Windows.Forms: CancelMouseEventArgs with its handler (raised before a
// popup menu opens) and the VisualStyle enum.
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	public enum VisualStyle
	{
		NotSet,
		OfficeXP
	}

	/// <summary>Mouse data (in screen coordinates) of the click that opens a popup; Cancel keeps it closed.</summary>
	public class CancelMouseEventArgs : CancelEventArgs
	{
		public CancelMouseEventArgs(MouseEventArgs e)
		{
			MouseEventArgs = e;
		}

		public MouseEventArgs MouseEventArgs { get; private set; }
	}

	public delegate void CancelMouseEventHandler(object sender, CancelMouseEventArgs e);
}
