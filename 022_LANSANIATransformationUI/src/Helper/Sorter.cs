using System.Collections;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Controls;

namespace LANSANIA.Transformation.UI.Helper
{
	/// <summary>
	/// Reorders the mapping components of a panel. The components are docked to the top, and the
	/// last child docks topmost, so the item the comparer puts first ends up at the bottom.
	/// </summary>
	internal class Sorter
	{
		public static void Sort(Control panel, IComparer comparer)
		{
			ArrayList components = new ArrayList();
			foreach (Control control in panel.Controls)
			{
				if (control is IMappingComponent)
				{
					components.Add(control);
				}
			}
			components.Sort(comparer);

			panel.SuspendLayout();
			for (int i = 0; i < components.Count; i++)
			{
				panel.Controls.SetChildIndex((Control)components[i], i);
			}
			panel.ResumeLayout();
		}
	}
}
