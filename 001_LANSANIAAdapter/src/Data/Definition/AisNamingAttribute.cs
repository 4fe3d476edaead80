using System;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// Gives a document class or property another type name, a caption or a description; null
	/// keeps the reflected name or the default text.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public class AisNamingAttribute : Attribute {
		private string name;
		private string caption;
		private string description;

		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		public string Caption {
			get { return this.caption; }
			set { this.caption = value; }
		}

		public string Description {
			get { return this.description; }
			set { this.description = value; }
		}
	}
}
