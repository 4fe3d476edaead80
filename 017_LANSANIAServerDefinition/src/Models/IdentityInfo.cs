/*
 * Identity document that adds a flag marking it as an identity provider and the provider's name to
 * the shared DocumentBase properties.
 */
namespace LANSANIA.Server.Definition.Models
{
    using System;

    [Serializable]
    public class IdentityInfo : DocumentBase
    {
        private bool isIdentityProvider;
        private string identityProviderName;

        public IdentityInfo()
            : base()
        {
            // These defaults are set only after the DocumentBase constructor has already tried to
            // create the context.
            isIdentityProvider = false;
            identityProviderName = string.Empty;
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
                // Like the base string properties, the name is stored through Intern.
                this.identityProviderName = this.Intern(value);
            }
        }

        public new IdentityInfo Clone()
        {
            return (IdentityInfo)base.Clone();
        }
    }
}
