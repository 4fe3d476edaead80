// Stands in for the MMC console's COM interop (namespace MMC): only the interfaces, structures and
// constants that LANSANIA.MMC.Library uses. The stand-in console (stubs/MMC/Console) implements
// the interfaces.
using System;

namespace MMC
{
	/// <summary>Console verbs (MMC_CONSOLE_VERB).</summary>
	public enum ConsoleVerb
	{
		CONSOLE_VERB_NONE = 0,
		CONSOLE_VERB_OPEN = 0x8000,
		CONSOLE_VERB_COPY = 0x8001,
		CONSOLE_VERB_PASTE = 0x8002,
		CONSOLE_VERB_DELETE = 0x8003,
		CONSOLE_VERB_PROPERTIES = 0x8004,
		CONSOLE_VERB_RENAME = 0x8005,
		CONSOLE_VERB_REFRESH = 0x8006,
		CONSOLE_VERB_PRINT = 0x8007,
		CONSOLE_VERB_CUT = 0x8008,
	}

	/// <summary>Button and verb states (MMC_BUTTON_STATE).</summary>
	public enum MMC_BUTTON_STATE
	{
		ENABLED = 0x1,
		CHECKED = 0x2,
		HIDDEN = 0x4,
		INDETERMINATE = 0x8,
		BUTTONPRESSED = 0x10,
	}

	/// <summary>Mask bits of RESULTDATAITEM.</summary>
	public sealed class RDI
	{
		public const int RDI_STR = 0x2;
		public const int RDI_IMAGE = 0x4;
		public const int RDI_STATE = 0x8;
		public const int RDI_PARAM = 0x10;
		public const int RDI_INDEX = 0x20;
	}

	/// <summary>A scope (tree) item. ID is assigned by the console on InsertItem.</summary>
	public struct SCOPEDATAITEM
	{
		public int mask;
		public IntPtr displayname;
		public int nImage;
		public int nOpenImage;
		public int nState;
		public int cChildren;
		public int lParam;
		public IntPtr relativeID;
		public IntPtr ID;
	}

	/// <summary>A result (list) item. itemID is assigned by the console on InsertItem.</summary>
	public struct RESULTDATAITEM
	{
		public int mask;
		public int bScopeItem;
		public IntPtr itemID;
		public int nIndex;
		public int nCol;
		public IntPtr str;
		public int nImage;
		public int nState;
		public int lParam;
		public int iIndent;
	}

	public interface IConsoleVerb
	{
		void SetVerbState(int eCmdID, int nState, int bState);
	}

	public interface IConsole2
	{
		void QueryConsoleVerb(out IConsoleVerb ppConsoleVerb);
		void SelectScopeItem(IntPtr hScopeItem);
	}

	public interface IConsoleNameSpace2
	{
		void InsertItem(ref SCOPEDATAITEM item);
		void SetItem(ref SCOPEDATAITEM item);
		void GetItem(ref SCOPEDATAITEM item);
		void DeleteItem(IntPtr hItem, int fDeleteThis);
	}

	public interface IResultData
	{
		void InsertItem(ref RESULTDATAITEM item);
		void SetItem(ref RESULTDATAITEM item);
		void DeleteItem(IntPtr itemID, int nCol);
		void DeleteAllRsltItems();
	}

	public interface IHeaderCtrl2
	{
		void InsertColumn(int nCol, string title, int nFormat, int nWidth);
	}
}
