/*
 * Maps this project's DockingStyle flags onto the Syncfusion docking enum. ConvertDockingStyle
 * tests each of the six flags in turn, gathers the matching Syncfusion members in a list, then ORs
 * them into one value. When no flag matches, it returns Top.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Collections;

namespace LANSANIA.Controls.CodeEditor
{
    /// <summary>
    /// Convert between value of the class DockingStyle and the value of the class Syncfusion.Windows.Forms.Tools.DockingStyle
    /// </summary>
    /// <remarks>
    /// Some are one-of-a-kind convert. Also some let to convert when there are more than one value set by with combination of using OR to flag bit. 
    /// </remarks>
    public class DockingStyleConverter
    {
        internal static Syncfusion.Windows.Forms.Tools.DockingStyle ConvertDockingStyle(LANSANIA.Controls.CodeEditor.DockingStyle dockingStyle)
        {
            // Matches are gathered first so that the fold below can start from the first match
            // instead of from a zero value.
            ArrayList values = new ArrayList();

            // Each test masks out one bit, so any set bits outside the six named flags are
            // ignored.
            if ((dockingStyle & CodeEditor.DockingStyle.Bottom) == CodeEditor.DockingStyle.Bottom)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom);
            }
            if ((dockingStyle & CodeEditor.DockingStyle.Fill) == CodeEditor.DockingStyle.Fill)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Fill);
            }
            if ((dockingStyle & CodeEditor.DockingStyle.Left) == CodeEditor.DockingStyle.Left)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Left);
            }
            if ((dockingStyle & CodeEditor.DockingStyle.Right) == CodeEditor.DockingStyle.Right)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Right);
            }
            if ((dockingStyle & CodeEditor.DockingStyle.Tabbed) == CodeEditor.DockingStyle.Tabbed)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Tabbed);
            }
            if ((dockingStyle & CodeEditor.DockingStyle.Top) == CodeEditor.DockingStyle.Top)
            {
                values.Add(Syncfusion.Windows.Forms.Tools.DockingStyle.Top);
            }

            if (values.Count > 0)
            {
                // Example: Left | Top (0x24) collects Left and then Top, and the result is
                // Syncfusion Left OR Top.
                Syncfusion.Windows.Forms.Tools.DockingStyle result = (Syncfusion.Windows.Forms.Tools.DockingStyle)values[0];
                for (int i = 1; i < values.Count; i++)
                {
                    result |= (Syncfusion.Windows.Forms.Tools.DockingStyle)values[i];
                }
                return result;
            }
            // Reached for 0 or for any value with none of the six bits, such as 0x40, so the
            // caller gets Top rather than an empty style.
            return Syncfusion.Windows.Forms.Tools.DockingStyle.Top;
        }
    }
}
