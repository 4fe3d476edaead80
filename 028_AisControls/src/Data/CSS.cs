/*
 * Holds CSS class names and inline style strings as constants, so controls share one spelling. The
 * first group names classes that a site stylesheet would define. The PreDefined group is
 * ready-made style attribute text with gray borders and padding. A plain struct of consts is
 * enough because nothing is stored per instance.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AisControls.Data
{
    public struct CSS
    {
        #region Chart Styles
        public const string AisControlsErrorStyle = "AisControlsErrorStyle";
        public const string DataGrid = "DataGrid";
        public const string DataGridItemStyle = "DataGridItemStyle";
        public const string DataGridHeaderStyle = "DataGridHeaderStyle";
        public const string DataGridAlternatingItemStyle = "DataGridAlternatingItemStyle";
        /// <summary>
        /// The value spells "HighLight" with a capital L, unlike the field name, so stylesheet
        /// selectors must use the value.
        /// </summary>
        public const string DataGridHighlightStyle = "DataGridHighLightStyle";
        public const string DataGridLinkStyle = "DataGridLinkStyle";

        /// <summary>
        /// Cells draw only left and bottom borders, and headers only left, so adjacent cells do not
        /// double their borders.
        /// </summary>
        public const string DataGridPreDefinedItemStyle = "border-left:solid 1px #CCCCCC; white-space: nowrap; border-bottom:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";
        public const string DataGridPreDefinedHeaderStyle = "border-left:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";

        /// <summary>
        /// LastCell variants add a right border to close off the final column, which has no
        /// neighbour to draw it.
        /// </summary>
        public const string DataGridPreDefinedItemStyleLastCell = "border-left:solid 1px #CCCCCC; white-space: nowrap; border-bottom:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px; border-right: solid 1px #cccccc;";
        public const string DataGridPreDefinedHeaderStyleLastCell = "border-left:solid 1px #CCCCCC; border-right:solid 1px #CCCCCC; padding-left: 3px; padding-right: 3px; padding-bottom: 1px; padding-top: 1px;";

       
        public const string PropertyBagHeader = "PropertyBagHeader";
        public const string PropertyBagContentLabel = "PropertyBagContentLabel";
        public const string PropertyBagContentValue = "PropertyBagContentValue";

        public const string Menu = "Menu";
        public const string MenuItemActiveLink = "MenuItemActiveLink";
        public const string MenuItemInactiveLink = "MenuItemInactiveLink";
 

        #endregion
    }
}
