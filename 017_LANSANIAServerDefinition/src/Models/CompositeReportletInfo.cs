using System;

using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models
{
    /// <summary>
    /// Represents the CompositeReportletInfo object, which contains
    /// all relevant information about an integration object.
    /// </summary>
    [Serializable]
    public class CompositeReportletInfo : DocumentBase
    {
        /// <summary>
        /// This and the entity name are interned when set, so equal strings share one instance.
        /// </summary>
        string environmentApplicationName;	// contains the name of the environment application which is used to configure the reportlet at design time
        /// <summary>
        /// Several entity names are stored in this single comma-separated string.
        /// </summary>
        string environmentEntityName;		// contains the name all environemnt entities (attribute TypeName in config file) that are used to configure the reportlet at design time. Multiple entities must be separated by comma

        IntegrationMethodInfos integrationMethodInfos; // the integrationMethod Infos of this CompositeReportlet

        #region construction
        public CompositeReportletInfo()
        {
            this.environmentApplicationName = null;
            this.environmentEntityName = null;

            // The collection must be parented to this reportlet before it is used. The setter
            // below replaces it through Intern.
            this.integrationMethodInfos = new IntegrationMethodInfos();
            this.integrationMethodInfos.SetParent(this);
        }
        #endregion



        #region properties
        #region EnvironmentApplicationName
        public string EnvironmentApplicationName
        {
            get { return this.environmentApplicationName; }
            set { this.environmentApplicationName = this.Intern(value); }
        }
        #endregion
        #region EnvironmentEntityName
        public string EnvironmentEntityName
        {
            get { return this.environmentEntityName; }
            set { this.environmentEntityName = this.Intern(value); }
        }
        #endregion
        #region IntegrationMethodInfos
        public IntegrationMethodInfos IntegrationMethodInfos
        {
            get
            {
                return this.integrationMethodInfos;
            }
            set
            {
                this.integrationMethodInfos = (IntegrationMethodInfos)this.Intern(value);
            }
        }
        #endregion
        #endregion (properties)

        #region Clone
        public new CompositeReportletInfo Clone()
        {
            return (CompositeReportletInfo)base.Clone();
        }
        #endregion
    }
}
