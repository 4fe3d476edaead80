/*
 * Resolves identities and correlated values through the collaboration passed in as an argument.
 * MakeIdentity and Correlate wrap raw values in Identity objects bound to an identity provider.
 * Associate walks application, entity, association and query by name, then reads one property of
 * the single document the query returns. Each method answers null instead of throwing for null
 * arguments, failed lookups or caught exceptions, so callers can't tell a failure from a null
 * result.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Functoids
{
	[Component("AISIdentityMappingFunctions")]
	public class IdentityMappingFunctions : FunctoidBase
	{
		public IdentityMappingFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public Identity MakeIdentity(CollaborationBase collaboration, string applicationName, string identityName, object value )
		{
			if (collaboration == null || applicationName == null || identityName == null || value == null)
			{
				return null;
			}

			try
			{
				// The provider is found by the pair of application and identity names; a missing
				// provider yields null.
				IdentityProviderName applicationIdentityName = new IdentityProviderName( applicationName, identityName );
				IIdentityProvider identityProvider = collaboration.GetIdentityProvider( applicationIdentityName );

				if( identityProvider == null )
				{
					return null;
				}

				Identity identity = new Identity( identityProvider, value );

				return identity;
			}
			catch( Exception )
			{
				return null;
			}
		}

		[IntegrationMethod]
		public object Associate(CollaborationBase collaboration, string applicationName, string entityName, string associationName, string queryGroupName, string queryName, string resultPropertyName, params object[] args)
		{
			if (collaboration == null || applicationName == null || entityName == null || associationName == null || queryGroupName == null || queryName == null || resultPropertyName == null)
			{
				return null;
			}

			try
			{
				AdapterBase application = collaboration.Applications[applicationName];
				if (application == null)
				{
					return null;
				}

				EntityBase entity = application.Entities[entityName];
				if (entity == null)
				{
					return null;
				}

				AssociationBase association = entity.Associations[associationName];
				if (association == null)
				{
					return null;
				}

				QueryBase query = association.Queries[queryGroupName];
				if (query == null)
				{
					return null;
				}

				// The using block disposes the iterator on every return path, including the early
				// null returns.
				using (IteratorBase iterator = query.Execute(queryName, args))
				{
					if (iterator == null)
					{
						return null;
					}

					// we need the first row only
					if (!iterator.Read())
					{
						return null;
					}

					// get the identity form the query result
					Identity targetIdentity = iterator.Identity;

					// check it
					if (null == targetIdentity)
					{
						return null;
					}

					// load the targte document from identity
					AisDocument targetDocument = association.GetDocument( targetIdentity );

					// we need the property value only
					object resultValue = targetDocument[resultPropertyName].Value;

					// verify that there is not other row in query result.
					if (iterator.Read())
					{
						// A second row makes the result ambiguous, so the value read from the
						// first row is discarded; the query must match exactly one row.
						return null;
					}

					return resultValue;
				}
			}
			catch(Exception )
			{
				// Any exception lands here, including the null reference thrown when the loaded
				// document lacks resultPropertyName.
				return null;
			}
		}

		[IntegrationMethod]
		public object Correlate(CollaborationBase collaboration, string correlationName, object value, bool inverted)
		{
			if(collaboration == null || correlationName == null || value == null)
			{
				return null;
			}

			try
			{
				CorrelationBase correlation = collaboration.Correlations[correlationName];

				if(correlation == null)
				{
					return null;
				}

				if(!(value is Identity) )
				{
					// A raw value is wrapped with the source provider, or with the target provider
					// when inverted, to match the direction of the lookup; without a provider the
					// raw value goes through unchanged.
					IIdentityProvider ip = inverted?correlation.TargetIdentityProvider:correlation.SourceIdentityProvider;

					if(ip != null)
					{
						value = new Identity( ip, value );
					}
				}

				object ret = inverted?correlation.GetInverted( value ):correlation.Get( value );

				return ret;
			}
			catch( Exception )
			{
				return null;
			}
		}

		public override void Dispose()
		{
		}
	}
}
