using System;
using System.Collections;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// A read-only snapshot of the child node types of a node type.
	/// </summary>
	public class AisNodeTypeCollection : ReadOnlyCollectionBase
	{
		internal AisNodeTypeCollection(IEnumerable aisNodeTypes)
		{
			foreach (IAisNodeType aisNodeType in aisNodeTypes)
			{
				InnerList.Add(aisNodeType);
			}
		}

		public IAisNodeType this[int index]
		{
			get { return (IAisNodeType)InnerList[index]; }
		}
	}
}
