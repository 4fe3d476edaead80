using System;

namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// Typed wrapper over DocumentCollectionBase whose members cast to IntegrationMethodInfo; an
	/// element of another type makes a getter throw InvalidCastException.
	/// </summary>
	[Serializable]
	///<summary>This is the source code for AIS Integration Method (AisIntegrationMethods) (LANSANIA.Server.Definition.Models)</summary>
	public class IntegrationMethodInfos : DocumentCollectionBase
	{
		/// <summary>
		/// Add IntegrationMethodInfo into DocumentCollectionBase.
		/// </summary>
		public void Add(IntegrationMethodInfo integrationMethodInfo)
		{
			base.Add(integrationMethodInfo);
		}

		/// <summary>
		/// Gets or Sets IntegrationMethodInfo by index.
		/// </summary>
		public new IntegrationMethodInfo this[int index]
		{
			get { return ((IntegrationMethodInfo) (base[index])); }
			set { base[index] = value; }
		}

		/// <summary>
		/// Gets or Sets IntegrationMethodInfo by name.
		/// </summary>
		public new IntegrationMethodInfo this[string name]
		{
			get { return ((IntegrationMethodInfo) (FindDocumentWithName(name))); }
			// Replaces the existing entry at its position, so the order is kept; an unknown name
			// throws instead of adding.
			set
			{
				IntegrationMethodInfo documentBase = this[name];
				if (documentBase != null)
				{
					// If value carries a different name, the entry is then found under the new
					// name, not the one used here.
					this[this.IndexOf(documentBase)] = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("name", string.Format("No document with the name '{0}' exists in the collection.", name));
				}
			}
		}

		/// <summary>
		/// Find IntegrationMethodInfo by displayname.
		/// </summary>
		public new IntegrationMethodInfo FindDocumentWithDisplayName(string displayName)
		{
			return ((IntegrationMethodInfo) (base.FindDocumentWithDisplayName(displayName)));
		}

		/// <summary>
		/// Create IntegrationMethodInfo instance into DocumentCollectionBase.
		/// </summary>
		public new IntegrationMethodInfo CreateElementInstance()
		{
			return ((IntegrationMethodInfo) (base.CreateElementInstance()));
		}

		/// <summary>
		/// Clone IntegrationMethodInfo instance into DocumentCollectionBase.
		/// </summary>
		public new IntegrationMethodInfos Clone()
		{
			return ((IntegrationMethodInfos) (base.Clone()));
		}
	}
}
