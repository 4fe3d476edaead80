/*
 * Typed list of ReportControlParameter items that also puts every added or inserted item into the
 * owner's ControlCollection given to the constructor. Insert places the item at the requested
 * index in the list but appends it to the control collection. The indexer setter replaces only the
 * list entry and leaves the control collection as it was.
 */
using System.Collections;
using System.Web.UI;
using AisControls.Base;

namespace AisControls.Data.Collections
{
	public class ReportControlParameterCollection :
		CollectionBase
	{
		private ControlCollection parentControlCollection;

		public ReportControlParameterCollection(ControlCollection parentControlCollection)	
		{
			this.parentControlCollection = parentControlCollection;
		}

		public void Insert(int index, ReportControlParameter value)
		{
			this.parentControlCollection.Add(value);
			InnerList.Insert(index, value);
		}

		public int Add(ReportControlParameter value) 
		{
			this.parentControlCollection.Add(value);
			return InnerList.Add(value);
		}

		public ReportControlParameter this[int index] 
		{
			get { return (ReportControlParameter) InnerList[index]; }
			set { InnerList[index] = value; }
		}
	}
}
