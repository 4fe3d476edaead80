/*
 * Serializable document for one entity of an application. It owns five child collections, for
 * associations, journals, reportlets, queries and services. The constructor creates each of them
 * empty and parents it to the entity. The entity also records whether it acts as an identity
 * provider and under which name.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Services;
namespace LANSANIA.Server.Definition.Models
{
	// Represents an entity in an application
	[Serializable]
	public class EntityInfo : DocumentBase
	{
		public EntityInfo() : base()
		{
		    // An entity starts as a non-provider with an empty provider name.
		    isIdentityProvider = false;
		    identityProviderName = String.Empty;
		    // Setting each collection's parent lets its members reach this entity and its
		    // ancestors through GetParent.
		    associationInfos = new AssociationInfos();
			associationInfos.SetParent(this);

			journalInfos = new JournalInfos();
			journalInfos.SetParent(this);
			reportletInfos = new ReportletInfos();
			reportletInfos.SetParent(this);
			queryInfos = new QueryInfos();
			queryInfos.SetParent(this);
			serviceInfos = new ServiceInfos();
			serviceInfos.SetParent(this);
		}

        private bool isIdentityProvider;

        public bool IsIdentityProvider
	    {
	        get { return isIdentityProvider; }
	        set { isIdentityProvider = value; }
	    }

        private string identityProviderName;

        public string IdentityProviderName
	    {
	        get { return identityProviderName; }
	        set
	        {
	            identityProviderName = Intern(value);
	        }
	    }


	    private AssociationInfos associationInfos;

		public AssociationInfos AssociationInfos
		{
			get
			{
				return associationInfos;
			}
			set
			{
				// The setters replace a collection with the result of Intern on the value; they do
				// not call SetParent as the constructor does.
				associationInfos = (AssociationInfos)Intern(value);
			}
		}

		private JournalInfos journalInfos;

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

		private ReportletInfos reportletInfos;

		public ReportletInfos ReportletInfos
		{
			get
			{
				return reportletInfos;
			}
			set
			{
				reportletInfos = (ReportletInfos)Intern(value);
			}
		}

		private QueryInfos queryInfos;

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

		private ServiceInfos serviceInfos;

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

		new public EntityInfo Clone()
		{
			// Returns the base copy typed as EntityInfo.
			return( EntityInfo )base.Clone();
		}
	}
}
