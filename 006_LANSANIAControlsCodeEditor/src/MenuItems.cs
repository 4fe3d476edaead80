/*
 * Lists editor menu commands as distinct bits, so several combine with bitwise OR.
 */
using System;

namespace LANSANIA.Controls.CodeEditor
{
    [Flags]
    public enum MenuItems
    {
        /// <summary>
        /// All is zero and holds no bit: (value &amp; All) is always 0, while value.HasFlag(All) is
        /// always true.
        /// </summary>
        All = 0,
        New = 0x1,
        Open = 0x2,
        Reset = 0x4,
        Remove = 0x8,
        Save = 0x10,
        SaveAs = 0x20,
        Validate = 0x40,
        Print = 0x80,
        CustomReferences = 0x100,
        Exit = 0x200,
        Help = 0x400,
        SetTo = 0x800,
        WhiteSpace = 0x1000,
        WrapAndIndent = 0x2000,
        XmlEscape = 0x4000
    }
}
