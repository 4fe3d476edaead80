/*
 * Pairs a WinForms control with a title and docking settings for placing it in the editor.
 */
using System.Windows.Forms;

namespace LANSANIA.Controls.CodeEditor
{
    public class EditorControlItem
    {
        public System.Windows.Forms.Control Control;
        public string Title = "";

        /// <summary>
        /// By default the control docks left at size 200, auto-hides and can be docked; the
        /// constructor sets only the title, and Control stays null until assigned.
        /// </summary>
        public DockingStyle DockingStyle = DockingStyle.Left;
        public int DockingSize = 200;
        public bool AutoHide = true;
        public bool EnableDocking = true;
        public EditorControlItem(string title)
        {
            Title = title;
        }
    }
}
