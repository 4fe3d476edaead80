/*
 * Keeps UrlParameter items in order and also adds each one to a parent control collection, so
 * every added parameter becomes a child control there.
 */
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Xml.XPath;
namespace AisControls.Data.Collections{
	public class UrlParameterCollection:System.Collections.CollectionBase
	{
		/// <summary>
		/// ReportViewer passes its own Controls here.
		/// </summary>
		private ControlCollection parentControlCollection;

		public UrlParameterCollection(ControlCollection parentControlCollection)
		{
			this.parentControlCollection=parentControlCollection;
		}

		public void Insert(int index,UrlParameter value)
		{
			// The parent add runs first, so if it throws, the inner list stays unchanged.
			parentControlCollection.Add(value);
			InnerList.Insert(index,value);
		}
		public int Add(UrlParameter value)
		{
			parentControlCollection.Add(value);
			return InnerList.Add(value);
		}
		public UrlParameter this[int index]
		{
			get{return (UrlParameter)InnerList[index];}
			set{InnerList[index]=value;}
		}
	}
}
