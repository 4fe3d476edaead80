using System;
using System.Collections;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// A command shared by several UI items (menu items, buttons, bar items). Executing it raises
	/// Executed; an update pass raises Update, whose handlers set Enabled, Checked and Visible,
	/// and then applies that state to every item through its executor.
	/// </summary>
	internal class UICommand
	{
		private string tag;
		private UICommandManager manager;
		private ArrayList instances = new ArrayList();
		private bool enabled = true;
		private bool check = false;
		private bool visible = true;

		public UICommand(string tag)
		{
			this.tag = tag;
		}

		public event EventHandler Executed;
		public event EventHandler Update;

		public UICommandManager Manager
		{
			get { return manager; }
			set { manager = value; }
		}

		public bool Enabled { get { return enabled; } set { enabled = value; } }
		public bool Checked { get { return check; } set { check = value; } }
		public bool Visible { get { return visible; } set { visible = value; } }

		/// <summary>
		/// Held weakly, as the executors hold them, so a closed form's items can be collected.
		/// </summary>
		internal ArrayList Instances
		{
			get { return instances; }
		}

		public void Execute()
		{
			if (Executed != null)
			{
				Executed(this, EventArgs.Empty);
			}
		}

		public void ProcessUpdates()
		{
			if (Update != null)
			{
				Update(this, EventArgs.Empty);
			}
			foreach (WeakReference reference in instances.ToArray())
			{
				object item = reference.Target;
				UICommandExecutor executor = item == null || manager == null ? null : manager.GetUICommandExecutor(item);
				if (executor == null)
				{
					continue;
				}
				executor.Enable(item, enabled);
				executor.Check(item, check);
				executor.Show(item, visible);
			}
		}

		public override string ToString()
		{
			return tag;
		}
	}
}
