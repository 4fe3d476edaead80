using System;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// Marks a document property as an identity, the primary one when Primary is true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public class AisIdentityAttribute : Attribute {
		private bool primary;
		private string identityProviderName;

		public AisIdentityAttribute() : this(false) {}

		public AisIdentityAttribute(bool primary) {
			this.primary = primary;
			this.identityProviderName = string.Empty;
		}

		public bool Primary {
			get { return this.primary; }
			set { this.primary = value; }
		}

		/// <summary>
		/// "Application.Identity", or empty.
		/// </summary>
		public string IdentityProviderName {
			get { return this.identityProviderName; }
			set { this.identityProviderName = value; }
		}
	}
}
