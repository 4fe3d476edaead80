using System;
using System.Collections;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Adapts UI commands to one kind of UI item. Each item is registered with its command in a
	/// weakly referenced list, so the executor does not keep items alive.
	/// </summary>
	internal abstract class UICommandExecutor
	{
		private ArrayList items = new ArrayList();

		public virtual void InstanceAdded(object item, UICommand cmd)
		{
			items.Add(new DictionaryEntry(new WeakReference(item), cmd));
			cmd.Instances.Add(new WeakReference(item));
		}

		public abstract void Enable(object item, bool bEnable);
		public abstract void Check(object item, bool bCheck);
		public abstract void Show(object item, bool bVisible);

		/// <summary>
		/// Returns the command an item was registered with, or null.
		/// </summary>
		protected UICommand GetUICommandForInstance(object item)
		{
			foreach (DictionaryEntry entry in items)
			{
				if (((WeakReference)entry.Key).Target == item)
				{
					return (UICommand)entry.Value;
				}
			}
			return null;
		}
	}
}
