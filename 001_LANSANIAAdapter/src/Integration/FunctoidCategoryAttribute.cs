using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Indicates the functoid category. 
	/// </summary>
	[AttributeUsage(AttributeTargets.Class), Obsolete("Don't use this attribute. Functoid classes are now build by deriving " +
				"them from 'LANSANIA.Adapter.Integration.FunctoidBase'", true)]
	public class FunctoidCategoryAttribute : Attribute
	{
		/// <summary>
		/// This attribute is marked Obsolete with error set to true, so any code that applies it
		/// fails to compile. These fields survive only so that existing metadata can still be read.
		/// </summary>
		private string category;
		private string description;

		/// <summary>
		/// Sets the functoid category and functoid description.
		/// </summary>
		/// <param name="category">The category to which the functoid belongs.</param>
		/// <param name="description">The functoid description.</param>
		public FunctoidCategoryAttribute(string category, string description)
		{
			// Category and description are stored unvalidated and cannot be changed after
			// construction.
			this.category = category;
			this.description = description;
		}

		/// <summary>
		/// Indicates the category to which the functoid belongs.
		/// </summary>
		public string Category
		{
			get
			{
				return category;
			}
		}

		/// <summary>
		/// Indicates the activity that is expected of the functoid by the user.
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
		}
	}
}
