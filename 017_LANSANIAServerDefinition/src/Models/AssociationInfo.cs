/*
 * Configuration model for an association. It holds an identity-provider flag and name, plus child
 * collections of journal, query and service infos. The constructor creates each collection and
 * makes this model its parent. The setters pass strings and collections through Intern before
 * storing them.
 */
using System;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class AssociationInfo : DocumentBase
	{
		bool isIdentityProvider;
		string identityProviderName;
		JournalInfos journalInfos;
		QueryInfos queryInfos;
		ServiceInfos serviceInfos;

		public AssociationInfo()
		{
			isIdentityProvider = false;
			identityProviderName = String.Empty;
			// Each child collection gets this model as its parent right after it is created, so
			// code that walks upward from a child reaches the association.
			journalInfos = new JournalInfos();
			journalInfos.SetParent(this);

			queryInfos = new QueryInfos();
			queryInfos.SetParent(this);
			serviceInfos = new ServiceInfos();
			serviceInfos.SetParent(this);
		}
		public bool IsIdentityProvider
		{
			get
			{
				return isIdentityProvider;
			}
			set
			{
				isIdentityProvider = value;
			}
		}
		public string IdentityProviderName
		{
			get
			{
				return identityProviderName;
			}
			set
			{
				identityProviderName = Intern(value);
			}
		}
		public JournalInfos JournalInfos
		{
			get
			{
				return journalInfos;
			}
			set
			{
				journalInfos = (JournalInfos)Intern(value);
			}
		}
		public QueryInfos QueryInfos
		{
			get
			{
				return queryInfos;
			}
			set
			{
				queryInfos = (QueryInfos)Intern(value);
			}
		}
		public ServiceInfos ServiceInfos
		{
			get
			{
				return serviceInfos;
			}
			set
			{
				serviceInfos = (ServiceInfos)Intern(value);
			}
		}
		/// <summary>
		/// Casts the base Clone result, so callers get an AssociationInfo without casting.
		/// </summary>
		public AssociationInfo Clone()
		{
			return (AssociationInfo)base.Clone();
		}
	}
}
