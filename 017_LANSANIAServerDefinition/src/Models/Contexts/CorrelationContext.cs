/*
 * Runtime context that exposes a CorrelationInfo model through ICorrelationContext. Name
 * properties are read straight from the model. SourceType and TargetType turn the stored full type
 * names into Type objects. The identity-provider properties look up the named provider in the
 * owning collaboration's context, and only when that side's type is Identity; for the other
 * supported types they return null. The collaboration context is found two parent levels up from
 * the correlation model.
 */
using System;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class CorrelationContext : ContextBase, ICorrelationContext
  {
		CorrelationInfo correlationInfo;

		public CorrelationContext(CorrelationInfo correlationInfo) :
      base(correlationInfo)
    {
	    this.correlationInfo = correlationInfo;
    }
		#region ICorrelationContext Members
		public string SourceIdentityProviderName
		{
			get
			{
				return correlationInfo.SourceIdentityProviderName;
			}
		}
		public string SourceTypeName
		{
			get
			{
				return correlationInfo.SourceType;
			}
		}
		public string TargetIdentityProviderName
		{
			get
			{
				return correlationInfo.TargetIdentityProviderName;
			}
		}
		public string TargetTypeName
		{
			get
			{
				return correlationInfo.TargetType;
			}
		}
        public string CorrelationStoreName
        {
            get
            {
                return correlationInfo.CorrelationStoreName;
            }
        }
		public Type SourceType
		{
			get
			{
				return GetTypeFromFullName(correlationInfo.SourceType);
			}
		}
		public IIdentityProvider SourceIdentityProvider
		{
			get
			{
        // Goes through the interface so that the type comes from SourceType, which validates the
        // stored name. An unsupported name throws before any provider lookup.
        ICorrelationContext correlationContext = this;
				return GetIdentityProvider(correlationContext.SourceType,
                                           correlationInfo.SourceIdentityProviderName);
			}
		}
		public Type TargetType
		{
			get
			{
				return GetTypeFromFullName(correlationInfo.TargetType);
			}
		}
		public IIdentityProvider TargetIdentityProvider
		{
			get
			{
        ICorrelationContext correlationContext = this;
				return GetIdentityProvider(correlationContext.TargetType,
                                           correlationInfo.TargetIdentityProviderName);
			}
		}
		public bool Bidirectional
		{
			get
			{
				return correlationInfo.Bidirectional;
			}
		}
		public CorrelationType CorrelationType
		{
			get
			{
				// Casts the stored integer directly to the enum. The cast does not check that the
				// value matches a defined member.
				return (CorrelationType)correlationInfo.CorrelationType;
			}
		}
		public ICollaborationContext CollaborationContext
		{
			get
			{
        // Navigate to the relation-reference and find the collaboration in the
        // same collaborations.
        CollaborationInfo collaborationInfo = correlationInfo.GetParent().GetParent() as CollaborationInfo;
        // Returns null when the collaboration's Context does not implement ICollaborationContext.
        return collaborationInfo.Context as ICollaborationContext;
			}
		}
		#endregion
		private Type GetTypeFromFullName(string typeName)
		{
			// Null and empty names throw. Only the three types below are accepted, by exact
			// full-name match: "System.Int32" maps to Int32, while "int" falls through to the
			// ArgumentException.
			if( typeName == null || string.Empty.Equals(typeName) )
				throw new ApplicationException("Internal Error: Type name not defined.");

			if( typeof(Identity).FullName.Equals(typeName) )
			{
				return typeof(Identity);
			}
			if( typeof(String).FullName.Equals(typeName) )
			{
				return typeof(String);
			}
			if( typeof(Int32).FullName.Equals(typeName) )
			{
				return typeof(Int32);
			}

			throw new ArgumentException("Unsupported type '" + typeName + "'.", "typeName");
		}

		private IIdentityProvider GetIdentityProvider(Type correlationType, string providerName)
		{
      ICorrelationContext correlationContext = this;
			// If the type is not of type Identity the  provider doesn't matter
			if( typeof(Identity).Equals(correlationType) == false )
			{
				return null;
			}

			string errorMsg;
			// A side typed as Identity must name its provider. The error text comes from the
			// resource table.
			if( providerName == null || string.Empty.Equals(providerName) )
			{
				errorMsg = Resources.Res.GetString("Exception.CorrelationContext.IdentityProviderNotDefined");
				throw new ApplicationException(errorMsg);
			}
			// Parses the stored name and asks the owning collaboration context for that provider.
			// A null result becomes an exception that names the provider, so an Identity side
			// never returns null.
			IdentityProviderName name = IdentityProviderName.Parse(providerName);
			ICollaborationContext collaborationContextRuntime = correlationContext.CollaborationContext;
			IIdentityProvider identityProvider = collaborationContextRuntime.GetIdentityProvider(name);
			if( identityProvider == null )
			{
				errorMsg = Resources.Res.GetString("Exception.CorrelationContext.IdentityProviderNotFound");
				errorMsg = string.Format(errorMsg, providerName);
				throw new ApplicationException(errorMsg);
			}

			return identityProvider;
		}
  }
}
