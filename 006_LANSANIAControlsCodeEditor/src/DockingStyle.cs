/*
 * Flag values for docking positions; each is its own bit, so they combine with OR.
 */
using System;

namespace LANSANIA.Controls.CodeEditor
{
    [Flags]
    public enum DockingStyle
    {
        Bottom = 0x1,
        Fill = 0x2,
        Left = 0x4,
        Right = 0x8,
        Tabbed = 0x10,
        Top = 0x20
    }
}
