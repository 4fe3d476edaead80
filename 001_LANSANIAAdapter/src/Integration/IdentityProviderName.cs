namespace LANSANIA.Adapter.Integration
{
	using System;

	/// <summary>
	/// The name of an identity provider: the application and the identity name within it.
	/// </summary>
	/// <remarks>
	/// The text form is "Application.Identity". It holds no ':' because an <see cref="Identity"/>
	/// prints as "provider:value".
	/// </remarks>
	[Serializable]
	public class IdentityProviderName
	{
		private string applicationName;
		private string identityName;

		/// <summary>
		/// Initializes a new instance of <see cref="IdentityProviderName"/>.
		/// </summary>
		/// <param name="applicationName">the application name</param>
		/// <param name="identityName">the identity name</param>
		public IdentityProviderName(string applicationName, string identityName)
		{
			this.applicationName = applicationName;
			this.identityName = identityName;
		}

		/// <summary>The application name.</summary>
		public string ApplicationName
		{
			get { return applicationName; }
		}

		/// <summary>The identity name.</summary>
		public string IdentityName
		{
			get { return identityName; }
		}

		/// <summary>
		/// Reads the text written by <see cref="ToString"/>.
		/// </summary>
		/// <param name="identityProviderName">"Application.Identity"; the identity name is the text after the last '.'.</param>
		/// <returns>The identity provider name.</returns>
		public static IdentityProviderName Parse(string identityProviderName)
		{
			if (identityProviderName == null)
			{
				throw new ArgumentNullException("identityProviderName");
			}
			int index = identityProviderName.LastIndexOf('.');
			if (index < 0)
			{
				throw new FormatException(string.Format("Invalid identity provider name: '{0}'", identityProviderName));
			}
			return new IdentityProviderName(identityProviderName.Substring(0, index), identityProviderName.Substring(index + 1));
		}

		/// <summary>
		/// Gives "Application.Identity".
		/// </summary>
		public override string ToString()
		{
			return applicationName + "." + identityName;
		}

		public override bool Equals(object obj)
		{
			IdentityProviderName other = obj as IdentityProviderName;
			return !object.ReferenceEquals(other, null) && applicationName == other.applicationName && identityName == other.identityName;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public static bool operator ==(IdentityProviderName n1, IdentityProviderName n2)
		{
			return object.ReferenceEquals(n1, null) ? object.ReferenceEquals(n2, null) : n1.Equals(n2);
		}

		public static bool operator !=(IdentityProviderName n1, IdentityProviderName n2)
		{
			return !(n1 == n2);
		}
	}
}
