namespace LANSANIA.Adapter.Integration.UI
{
	using System;

	/// <summary>
	/// The arguments of <see cref="PropertyPage.OnValidateEvent"/>: a handler sets Valid to false
	/// to keep the page open.
	/// </summary>
	public class ValidateEventArgs : EventArgs
	{
		private bool valid = true;

		/// <summary>True (the default) when the page's data are valid.</summary>
		public bool Valid
		{
			get { return valid; }
			set { valid = value; }
		}
	}

	/// <summary>
	/// The arguments of <see cref="PropertyPage.OnPageChangeRequestEvent"/>: the type of the page
	/// to switch to.
	/// </summary>
	public class PageChangeRequestEventArgs : EventArgs
	{
		private Type pageType;

		/// <summary>
		/// Initializes a new instance of <see cref="PageChangeRequestEventArgs"/>.
		/// </summary>
		/// <param name="pageType">the control type of the requested page</param>
		public PageChangeRequestEventArgs(Type pageType)
		{
			this.pageType = pageType;
		}

		/// <summary>The control type of the requested page.</summary>
		public Type PageType
		{
			get { return pageType; }
		}
	}
}
