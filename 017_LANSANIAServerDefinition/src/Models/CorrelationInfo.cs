using System;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// Defines how values of a source type map to a target type through named identity providers
	/// and a correlation store.
	/// </summary>
	[Serializable]
	public class CorrelationInfo : DocumentBase
	{
        /// <summary>
        /// Name of the IdentityProvider (Connection)
        /// for objects of type Source
        /// </summary>
        string sourceIdentityProviderName;

        /// <summary>
        /// Name of Type (as full name with namespace) from the identity provider 
        /// given with sourceIdentityProviderName
        /// </summary>
        string sourceType;

        /// <summary>
        /// Name of the IdentityProvider (Connection)
        /// for objects of type Target
        /// </summary>
        string targetIdentityProviderName;

        /// <summary>
        /// Name of Type (as full name with namespace) from the identity provider 
        /// given with targetIdentityProviderName
        /// </summary>
        string targetType;

        /// <summary>
        /// A correlation can be unidirectional when querying from the Source only to get the
        /// correlated value from the Target. Or it can be bidirectional when querying from the
        /// target to get the correlated value from the Source
        /// </summary>
        bool bidirectional;

        /// <summary>
        /// For the time being correlation is only between Source and Target. 
        /// This property has no meaning until we implement other correlations types
        /// such as src-tmp1-tmp2-trg
        /// </summary>
        int correlationType;

        /// <summary>
        /// Container (table) where correlations and correlationdata is kept.
        /// </summary>
        string correlationStoreName;

		public CorrelationInfo()
		{
            sourceIdentityProviderName = null;
            sourceType = null;
            targetIdentityProviderName = null;
            targetType = null;
            bidirectional = false;
            // Stored as an int and cast to the CorrelationType enum by CorrelationContext, so the
            // stored numbers must match that enum's values.
            correlationType = 0;
            correlationStoreName = null;
        }
		public string SourceIdentityProviderName
		{
			get
			{
                return sourceIdentityProviderName;
			}
			set
			{
                sourceIdentityProviderName = Intern(value);
			}
		}
		public string SourceType
		{
			get
			{
                return sourceType;
			}
			set
			{
				sourceType = Intern(value);
			}
		}
        public string TargetIdentityProviderName
        {
			get
			{
                return targetIdentityProviderName;
			}
			set
			{
                targetIdentityProviderName = Intern(value);
			}
        }
        public string TargetType
        {
            get
            {
                return targetType;
            }
            set
            {
                targetType = Intern(value);
            }
        }
        public bool Bidirectional
        {
			get
			{
                return bidirectional;
			}
			set
			{
                bidirectional = value;
			}
        }
        public int CorrelationType
        {
			get
			{
                return correlationType;
			}
			set
			{
                correlationType = value;
			}
        }
        public string CorrelationStoreName
        {
            get
            {
                return correlationStoreName;
            }
            set
            {
                correlationStoreName = Intern(value);
            }
        }

		public CorrelationInfo Clone()
		{
			return (CorrelationInfo)base.Clone();
		}
	}
}
