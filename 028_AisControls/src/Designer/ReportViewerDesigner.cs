/*
 * Designer whose GetDesignTimeHtml returns an empty string, so the design surface shows no
 * generated markup for the controls it is attached to.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Schema;
using AisControls.Data.Collections;
using AisControls.Helpers;

namespace AisControls.Designer
{
	public class ReportViewerDesigner : ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{
			String sampleDataGrid= "";
			return sampleDataGrid;
		}	
	}
}
