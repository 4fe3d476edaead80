using System;
using System.Collections;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// The complex types of one type set, found by position or by name.
	/// </summary>
	[Serializable]
	public class AisComplexTypeBaseCollection : CollectionBase
	{
		private AisTypeSet aisTypeSet;

		internal AisComplexTypeBaseCollection(AisTypeSet aisTypeSet)
		{
			this.aisTypeSet = aisTypeSet;
		}

		internal void Add(AisComplexTypeBase aisComplexTypeBase)
		{
			InnerList.Add(aisComplexTypeBase);
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}

		public AisComplexTypeBase this[int index]
		{
			get { return (AisComplexTypeBase)InnerList[index]; }
		}

		/// <summary>
		/// The type of that name, or null.
		/// </summary>
		public AisComplexTypeBase this[string name]
		{
			get
			{
				foreach (AisComplexTypeBase aisComplexTypeBase in InnerList)
				{
					if (aisComplexTypeBase.Name == name)
					{
						return aisComplexTypeBase;
					}
				}
				return null;
			}
		}
	}
}
