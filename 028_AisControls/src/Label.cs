using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using AisControls;
using AisControls.Base;
using AisControls.Helpers;
using AisControls.ErrorHandling;

namespace AisControls
{
	/// <summary>
	/// Shows one value picked by an XPath expression from the XML document of the report control
	/// named in ReportControl.
	/// </summary>
	[ToolboxBitmap(typeof(AisControls.Label), "Label.ico")]
	[Designer(typeof(AisControls.Designer.LabelDesigner))]
	[ToolboxData("<{0}:Label runat=server></{0}:Label>")]
	public class Label : System.Web.UI.Control
	{
		private string _property;
		private string _reportControl;

		private IReportControl iReportControl;
		private XmlDocument _xmlAisDocument;

		/// <summary>
		/// The Value 
		/// </summary>
		[Category("Data"), Bindable(true)]
		public string Property
		{
			get
			{
				if (_property != null)
				{
					return _property;
				}
				else
				{
					return "";
				}
			}
			set
			{
				_property = value;
			}
		}

		[Category("Data")]
		public string ReportControl
		{
			get
			{
				if (_reportControl != null)
				{
					return _reportControl;
				}
				else
				{
					return "";
				}
			}
			set
			{
				_reportControl = value;
			}

		}

		#region OnLoad, Render

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Check for DataProvider
			if (_reportControl == null)
			{
				// ReportControl is checked on its raw field, so only null fails here; an empty
				// string goes on to the page lookup and fails there.
				throw new Exception("ReportControl must be set for Label " + this.ID.ToString() + ".");
			}

			// The lookup uses Page.FindControl, so the report control must be reachable by that ID
			// from the page.
			iReportControl = this.Page.FindControl(_reportControl) as IReportControl;

			if (iReportControl == null)
			{
				throw new Exception("DataProvider " + _reportControl + " not found in Label " + this.ID.ToString() + ".");
			}

			// Attach a event handler to the DataChanged event of the ReportControl
			iReportControl.DataChanged += new EventHandler(iReportControl_DataChanged);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string sOutput;

			// The document is only filled by DataBind, so it stays null when no DataChanged event
			// arrived before rendering.
			sOutput = XmlHelper.EvaluateXPath(_xmlAisDocument.DocumentElement, this.Property);

			// When the XPath yields nothing, the Property text itself is written, so plain text in
			// Property is shown as it stands.
			if (sOutput == null)
				sOutput = this.Property;

			writer.Write(sOutput);
			base.Render(writer);
		}
		#endregion

		private void iReportControl_DataChanged(object sender, EventArgs e)
		{
			this.DataBind();
		}

		/// <summary>
		/// Only the first bind clears the child controls; later DataChanged events only reload the
		/// document once ChildControlsCreated is true.
		/// </summary>
		public override void DataBind()
		{

			// don't do any work if we don't have to
			if (this.ChildControlsCreated)
			{
				_xmlAisDocument = this.iReportControl.XmlAisDocument;
				return;
			}

			// raise the databinding event
			base.OnDataBinding(EventArgs.Empty);

			// remove any existing child controls
			this.Controls.Clear();

			_xmlAisDocument = this.iReportControl.XmlAisDocument;

			// The child controls are created. Next time we need
			// to recreate them, we don't need to
			// if the viewstate is enabled
			this.ChildControlsCreated = true;
		}
	}
}
