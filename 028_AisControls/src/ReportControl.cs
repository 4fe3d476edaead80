/*
 * Nonvisual control that loads one report as XML and shares it with other controls on the page.
 * Parameters declared as inner markup are collected into ReportControlParameters. On Load the
 * control raises its data-binding event once, then RequestData fetches the report through
 * ReportRetrieval using the collaboration and report names and keeps the document for the rest of
 * the request. At PreRender it raises DataChanged, which chart controls subscribe to during their
 * own Load, so they bind after the data is present. When ShowXml is set, the XML is written as the
 * response and the response is ended.
 */
using System;
using System.Web.UI;
using System.Xml;
using AisControls.Base;
using AisControls.Data.Collections;

using System.Drawing;
using System.ComponentModel;
using AisControls.Helpers;

namespace AisControls
{
    /// <summary>
    /// Inner markup is parsed as the contents of ReportControlParameters.
    /// </summary>
    [ParseChildren(true, "ReportControlParameters")]
    [ToolboxBitmap(typeof(ReportControl), "ReportControl.ico")]
    [DefaultProperty("ReportControlParameters")]
	public class ReportControl : Control, IReportControl, INamingContainer
	{
        protected bool hasData = false;
        protected string reportName;
        protected string collaborationName;

        protected XmlDocument xmlAisDocument;

        protected ReportControlParameterCollection reportControlParameterCollection;
        private bool isDataBind=false;
        protected bool showXml = false;



        [Description("The ParameterCollection for this ReportControl")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public ReportControlParameterCollection ReportControlParameters
        {
            
            get
            {
                if (reportControlParameterCollection == null)
                    reportControlParameterCollection = new ReportControlParameterCollection(this.Controls);
                return reportControlParameterCollection;
            }
        }


        [Bindable(true), Category("Configuration"), DefaultValue("")]
        public string CollaborationName
        {
            get
            {
                if (collaborationName != null)
                {
                    return collaborationName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                collaborationName = value;
            }
        }

        /// <summary>
        /// Determines whether the ReturnXml functionality is active or not
        /// </summary>
        /// <remarks>Set it to true to return xml to client</remarks>
        [Bindable(true), Category("Configuration")]
        public bool ShowXml
        {
            get { return showXml; }
            set { showXml = value; }
        }

        [Bindable(true), Category("Configuration"), DefaultValue("")]
        public string ReportName
        {
            get
            {
                if (reportName != null)
                {
                    return reportName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                reportName = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            hasData = false;
        }

        public override void DataBind()
        {
            base.DataBind ();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // isDataBind keeps OnDataBinding from being raised twice, whether page code calls
            // RequestData before Load or after it.
            if(!this.isDataBind)
                base.OnDataBinding(EventArgs.Empty);
            this.isDataBind = true;

            if (xmlAisDocument == null)
            {
                // Skips the fetch when the document already exists, e.g. because RequestData ran
                // earlier.
                xmlAisDocument = RequestData();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Raised at PreRender on every request, after Load, so subscribers added in their
            // OnLoad receive it.
            OnDataChanged();
        }

        public XmlDocument RequestData()
        {
            if (!this.isDataBind)
                base.OnDataBinding(EventArgs.Empty);
            this.isDataBind = true;

            if (xmlAisDocument != null)
            {
                return xmlAisDocument;
            }
            else
            {
                // Each parameter settles its data-bound values before they are sent. This loop
                // also creates the collection that the retrieval call below reads from the field.
                foreach (ReportControlParameter p in this.ReportControlParameters)
                    p.EnsureDataBindProperties();
                
                // The getter turns a null name into an empty string, so both unset and empty names
                // stop here.
                if (CollaborationName == "")
                {
                    throw new Exception("CollaborationName not set");
                }

                ReportRetrieval rr = new ReportRetrieval(this.collaborationName);
                this.xmlAisDocument = rr.GetReportInstanceAsXml(this.reportName, this.reportControlParameterCollection);
                
                hasData = true;
                
                this.xmlAisDocument = this.xmlAisDocument;

                if (showXml)
                    returnXmlToClient();
                return this.xmlAisDocument;
            }
        }

        /// <summary>
        /// Returns XML to the client BEFORE the ASPX page is finished processing. Useful for EDI applications
        /// </summary>
        /// <example>aspx.cs 
        /// this.reportControl1.CollaborationName = "erpSample";
        /// this.reportControl1.ReportName = "GetOrders";
        /// this.reportControl1.ShowXml = true;
        /// (protected override void OnLoad)
        /// </example>
        private void returnXmlToClient()
        {
            this.Page.Response.Clear();
            this.Page.Response.AddHeader("content-type", "text/xml");
            this.xmlAisDocument.Save(this.Page.Response.OutputStream);
            this.Page.Response.Flush();
            this.Page.Response.End();
        }
        

        public bool HasData
        {
            get
            {
                // True once a fetch has run or a document is present.
                if (hasData || this.xmlAisDocument != null)
                    return true;
                else
                    return false;
            }
        }

        public event EventHandler DataChanged;
        protected virtual void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, System.EventArgs.Empty);
        }

        public XmlDocument XmlAisDocument
        {
            get { return this.xmlAisDocument; }
        }
	}
}
