using System;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AisControls.Data.Collections;
using AisControls.Helpers;
using AisControls.ErrorHandling;
using ChartConfiguration=Charting.Configuration.ChartConfiguration;
using AisControls.Data;
using AisControls.Base;

namespace AisControls.Base
{
	public partial class BaseChart : System.Web.UI.WebControls.Image
	{
		#region InstanceMembers
			protected string iconSource;
			protected string _key = null;
			protected string _property = null;
			protected string _reportControl = null;
			protected bool iconElement = false;
			protected bool labelElement = false;
			protected string iconName = "";
			protected string labelName = "";
			protected XmlDocument aisDocument;
			protected IReportControl iReportControl = null;
			protected ChartConfiguration config = new ChartConfiguration();
		#endregion
		#region Properties
			#region Required properties for design-time

				/// <summary>
				/// name of key containing the data being displayed
				/// value is furnished by developer
				/// </summary>
				[Category( "Data" ),
				DefaultValue("")]
				public string Key
				{
					get { return _key; }
					set { _key = value; }
				}
			
				/// <summary>
				/// points to the a dataprovideing dataobject
				/// value is furnished by developer
				/// </summary>
				[Category( "Data" ),
				DefaultValue("")]
				public string Property
				{
					get { return _property; }
					set { _property = value; }
				}

				/// <summary>
				/// points to a dataprovider
				/// value is furnished by developer
				/// </summary>
				[Category("Data"),
				DefaultValue("")]
				public string ReportControl
				{
					get { return _reportControl; }
					set { _reportControl = value; }
				}
			#endregion
		#endregion	


		#region ClassMembers
            /// <summary>
            /// Same guard as the derived controls: once built, later DataChanged calls return
            /// early, and an unresolved Property/Key leaves the flag unset for a retry.
            /// </summary>
            public override void DataBind()
            {
                //only call this method if no childcontrols were created
                if (this.ChildControlsCreated)
                    return;
                base.OnDataBinding(EventArgs.Empty);
                // Clear any existing controls
                this.Controls.Clear();		
                //get AisDocument from iReportControl
                this.aisDocument = ((IReportControl) iReportControl).XmlAisDocument;	
                //check whetger property exists
                if (XmlHelper.ResolveDataMember(this.aisDocument, this._property, this._key) == null)
                {
                    ChildControlsCreated = false;
                    return;
                }
                // render controls
                CreateControlHirarchy();
                ChildControlsCreated = true;
            }

			/// <summary>
			/// Empty by default; derived charts build their image here.
			/// </summary>
			protected virtual void CreateControlHirarchy()
			{

			}

			/// <summary>
			/// Renders nothing by default so the base image tag is not written unless a derived
			/// chart does it.
			/// </summary>
			protected override void Render(System.Web.UI.HtmlTextWriter writer)
			{
			}

			/// <summary>
			/// The bytes are stored under "ImagePath?UniqueID=id", the URL the image requests; any
			/// older entry is removed first so Add cannot fail on a duplicate key.
			/// </summary>
			protected void InsertIntoCache(byte[] data)
			{								
                string uniqueID = ChartUniqueID;
				string localPath = ImagePath;
                if (InnerCache.ContainsKey(localPath + "?UniqueID=" + uniqueID))
                    InnerCache.Remove(localPath + "?UniqueID=" + uniqueID);
                InnerCache.Add(localPath+ "?UniqueID=" + uniqueID,
                    data);
			}
		#endregion
	}
}
