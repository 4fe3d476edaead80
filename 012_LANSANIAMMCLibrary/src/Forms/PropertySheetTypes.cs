using System;
using System.Runtime.InteropServices;

namespace LANSANIA.MMC.Library.Forms
{
	/// <summary>Asked before the selected tab changes; false keeps the current tab.</summary>
	public delegate bool CheckValidation();

	/// <summary>Passed to the sheet's apply, cancel and close events: the tab selected at the time.</summary>
	public class ButtonClickEventArgs : EventArgs
	{
		private int selectedIndex;

		public ButtonClickEventArgs(int selectedIndex)
		{
			this.selectedIndex = selectedIndex;
		}

		public int SelectedIndex { get { return selectedIndex; } }
	}

	/// <summary>Header of a WM_NOTIFY message.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct NMHDR
	{
		public IntPtr hwndFrom;
		public IntPtr idFrom;
		public uint code;
	}
}
