using System;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// What the result pane shows for a node. Message and NoWindow show no list; Default shows the
	/// node's own view: the form of a FormNode, the list of other nodes. MessageView is the bit that
	/// distinguishes Default from the message view (Default &amp; ~MessageView is Message).
	/// </summary>
	public enum ViewMode
	{
		Message = 0,
		ResultShow = Message,
		NoWindow = 1,
		Large = 2,
		SmallIcon = 3,
		List = 4,
		Report = 5,
		Details = Report,
		SingleSelect = 6,
		Default = 0x10,
		MessageView = Default,
		ResultList = Default,
	}

	/// <summary>Column alignment (the console's LVCFMT values).</summary>
	public enum ColumnHeaderFormat
	{
		Left = 0,
		LeftAlign = Left,
		StringColumnFormat = Left,
		Right = 1,
		Center = 2,
	}

	/// <summary>Console verbs of a node as bits: bit n is console verb 0x8000 + n.</summary>
	[Flags]
	public enum Verb
	{
		None = 0,
		Open = 1,
		Copy = 2,
		Paste = 4,
		Delete = 8,
		Properties = 16,
		Rename = 32,
		Refresh = 64,
		Print = 128,
		Cut = 256,
	}

	public enum MMC_Verb
	{
		Delete = Verb.Delete,
		Properties = Verb.Properties,
		Rename = Verb.Rename,
		Refresh = Verb.Refresh,
	}

	/// <summary>Verb bits as values for BaseNode.MMC_Verbs.</summary>
	public sealed class MMC_VERB
	{
		public const uint Delete = (uint) Verb.Delete;
		public const uint Properties = (uint) Verb.Properties;
		public const uint Rename = (uint) Verb.Rename;
		public const uint Refresh = (uint) Verb.Refresh;
	}

	public sealed class Verbs
	{
		public const uint MMC_VERB_DELETE = (uint) Verb.Delete;
		public const uint MMC_VERB_PROPERTIES = (uint) Verb.Properties;
		public const uint MMC_VERB_RENAME = (uint) Verb.Rename;
		public const uint MMC_VERB_REFRESH = (uint) Verb.Refresh;
	}

	/// <summary>Buttons of SnapinBase.ShowMessageBox (values as System.Windows.Forms).</summary>
	public enum MessageBoxButtons
	{
		OK = 0,
		Ok = OK,
		OKCancel = 1,
		YesNoCancel = 3,
		YesNo = 4,
	}

	/// <summary>Icons of SnapinBase.ShowMessageBox (values as System.Windows.Forms).</summary>
	public enum MessageBoxIcons
	{
		None = 0,
		Error = 16,
		Stop = Error,
		Warning = 48,
		WARNING = Warning,
		Exclamation = Warning,
		MMC_MB_EXCLAMATION = Warning,
		Information = 64,
		INFORMATION = Information,
		MMC_MB_INFORMATION = Information,
	}

	/// <summary>Icon of a FormNode's message view.</summary>
	public enum IconIdentifier
	{
		IDI_NONE = 0,
		IDI_ERROR_LARGE = 1,
		IDI_SErrorItem = IDI_ERROR_LARGE,
		IDI_WARNING_LARGE = 2,
		IDI_INFORMATION_LARGE = 3,
		IDI_SLogo95Box = 4,
		IDI_SWin95Machine = 5,
	}

	/// <summary>Mask bits of SCOPEDATAITEM.</summary>
	public sealed class Snapin
	{
		public const int SDI_STR = 0x2;
		public const int SDI_IMAGE = 0x4;
		public const int SDI_OPENIMAGE = 0x8;
		public const int SDI_STATE = 0x10;
		public const int SDI_PARAM = 0x20;
		public const int SDI_CHILDREN = 0x40;
	}

	/// <summary>Supplies the icon (or null) stored under a resource name.</summary>
	public delegate object AddIcon(string name);
}
