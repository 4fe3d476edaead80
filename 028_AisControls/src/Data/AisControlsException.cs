/*
 * Holds fixed error message texts as string constants. BarChart passes them to
 * ChartConfigurationExeption, each wrapping the exception caught in one step of data evaluation.
 * No instances are needed, because consts are read through the type name.
 */
using System;

namespace AisControls.Data
{
    public struct AisControlsException
    {
        public const string XPathEvaluationException = "The passed xPath did not return a NodeCollection usable as a DataSource";

        public const string NoDataAvailableException = "There is no data available";

        /// <summary>
        /// BarChart throws with this when Width.Value or Height.Value is zero.
        /// </summary>
        public const string WidthOrHeightException = "One of the mandatory size properties are not set";

        public const string DataBindingException = "One of the DataBindings in the ColumnDefinitions is not available in the DataSource";

        /// <summary>
        /// Used when resolving the value column or converting it to doubles fails.
        /// </summary>
        public const string DataSourceConversion = "An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values";

        /// <summary>
        /// Used when SigningX and a signing key are both set, so labels would have two sources.
        /// </summary>
        public const string DublicateDataSourceDefinition = "An Exception occured while trying to evaluate your data definitions. You defined dublicate data-sources for one property";
        
        /// <summary>
        /// Differs from DataSourceConversion by reminding that several key members are joined with
        /// ';'.
        /// </summary>
        public const string ComplexDataSourceConversion = "An Exception occured while trying to convert the data. Check your DataSource, DataMember and DataKeyMember - Values. Mind to seperate the DataKeyMembers using a ';'";

        public const string ColorConversion = "An Exception occured while trying to convert the color-definintions you made";

        /// <summary>
        /// Used when splitting SigningX on ';' or converting the resolved signing column fails.
        /// </summary>
        public const string SigningConversion = "An Exception occured while trying to convert the signing-definintions you made";

        public const string LegendConversion = "An Exception occured while trying to convert the Legend-definintions you made";

        public const string UrlParameterException = "An Exception occured while trying to evaluate one of the UrlParameters";

        public const string MandatoryReportControlException = "The Properties of the ReportControl are not properly set. An Error occured trying to read one of the following:  ReportGroupName, ReportName, EntityName, ApplicationName";

        public const string QueryParameterKeyValueLengthException = "An Exception occured while trying to replace or add QueryParameters. The Key and Value arrays do not have the same length";
    }
}
