using System;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// An entry of a node's context menu (top, new or task part). The console shows it and, when
	/// chosen, the node's Handler runs.
	/// </summary>
	public class MenuItem
	{
		private string text;
		private string hint;
		private bool grayed;
		private bool enabled = true;
		private bool separator;

		public event MenuCommandHandler Handler;

		public MenuItem(string text, string hint)
		{
			this.text = text;
			this.hint = hint;
		}

		public MenuItem(string text, string hint, MenuCommandHandler handler) : this(text, hint)
		{
			Handler += handler;
		}

		public string Text { get { return text; } set { text = value; } }
		public string Hint { get { return hint; } set { hint = value; } }
		public bool Grayed { get { return grayed; } set { grayed = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; } }
		public bool Separator { get { return separator; } set { separator = value; } }

		/// <summary>Runs the handlers for the node the menu was opened on.</summary>
		public void Fire(BaseNode node)
		{
			if (Handler != null)
				Handler(this, node);
		}
	}
}
