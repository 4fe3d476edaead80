/*
 * Journal document that owns a collection of integration methods and registers itself as that
 * collection's parent when it is built.
 */
namespace LANSANIA.Server.Definition.Models
{
    using System;

    [Serializable]
    public class JournalInfo : DocumentBase
    {
        private IntegrationMethodInfos integrationMethodInfos;

        public JournalInfo()
            : base()
        {
            this.integrationMethodInfos = new IntegrationMethodInfos();
            // This journal is registered as the parent of the collection it creates.
            this.integrationMethodInfos.SetParent(this);
        }

        #region ILog

        public IntegrationMethodInfos IntegrationMethodInfos
        {
            get
            {
                return integrationMethodInfos;
            }
            set
            {
                // The value goes through Intern and is cast back; SetParent is not called here, so
                // an assigned collection keeps whatever parent it already had.
                integrationMethodInfos = (IntegrationMethodInfos)this.Intern(value);
            }
        }

        #endregion

        public new JournalInfo Clone()
        {
            return (JournalInfo)base.Clone();
        }
    }
}
