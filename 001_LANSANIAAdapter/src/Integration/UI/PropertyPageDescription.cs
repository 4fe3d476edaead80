namespace LANSANIA.Adapter.Integration.UI
{
	using System;

	/// <summary>
	/// Names a property page that a component offers for its configuration: its title and the
	/// type of its user control.
	/// </summary>
	[Serializable]
	public class PropertyPageDescription
	{
		private string title;
		private Type type;

		/// <summary>
		/// Initializes a new instance of <see cref="PropertyPageDescription"/>.
		/// </summary>
		/// <param name="title">the tab title</param>
		/// <param name="type">the type of the page's user control</param>
		public PropertyPageDescription(string title, Type type)
		{
			this.title = title;
			this.type = type;
		}

		/// <summary>The tab title.</summary>
		public string Title
		{
			get { return title; }
		}

		/// <summary>The type of the page's user control.</summary>
		public Type Type
		{
			get { return type; }
		}
	}
}
