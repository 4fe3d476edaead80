/*
 * A typed DataKey list over CollectionBase, where the indexer casts each stored entry back to
 * DataKey.
 */
using System.Collections;
using System.Web;
using System.Xml.XPath;
namespace AisControls.Data.Collections{
	public class DataKeyCollection:System.Collections.CollectionBase
	{
		public DataKey this[int index]
		{
			get{return (DataKey)List[index];}
		}
		public void Add(DataKey value)
		{
			List.Add(value);
		}
		public void Insert(int index,DataKey value)
		{
			List.Insert(index,value);
		}
	}
}
