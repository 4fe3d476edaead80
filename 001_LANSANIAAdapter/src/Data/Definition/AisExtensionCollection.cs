/*
 * Stores tool data as two levels of lists: the collection holds named AisExtension groups, and
 * each group holds AisExtensionEntry name/value pairs. Each Add appends without looking at names,
 * so a repeated name adds a second item beside the first.
 */
using System;
using System.Collections;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// Named groups of free name/value entries that tools attach to types and instances.
	/// </summary>
	[Serializable]
	public class AisExtensionCollection : CollectionBase
	{
		public void Add(AisExtension aisExtension)
		{
			InnerList.Add(aisExtension);
		}
	}

	[Serializable]
	public class AisExtension : CollectionBase
	{
		private string name;

		public AisExtension(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		public void Add(string name, object value)
		{
			InnerList.Add(new AisExtensionEntry(name, value));
		}
	}

	[Serializable]
	public class AisExtensionEntry
	{
		private string name;
		private object value;

		/// <summary>
		/// An entry is fixed once built, since name and value have getters only.
		/// </summary>
		public AisExtensionEntry(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get { return this.name; }
		}

		public object Value
		{
			get { return this.value; }
		}
	}
}
