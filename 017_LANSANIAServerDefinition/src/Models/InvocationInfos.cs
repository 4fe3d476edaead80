/*
 * Holds serializable invocation infos. Add inserts each info ordered on its CustomPosition member,
 * the typed indexers cast base items to InvocationInfo, and Clone returns a typed copy. A position
 * lookup does a linear scan.
 */
using System;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class InvocationInfos : DocumentCollectionBase
	{
		public void Add(InvocationInfo invocationInfo)
		{
			// Insertion goes through AddSorted keyed on the CustomPosition member, so the
			// collection stays in that order.
			this.AddSorted(invocationInfo, "CustomPosition");
		}

		public new InvocationInfo this[int index]
		{
			get
			{
				return (InvocationInfo)base[index];
			}
		}

		public new InvocationInfo this[string name]
		{
			get
			{
				return (InvocationInfo)base.FindDocumentWithName(name);
			}
		}

		public InvocationInfo FindInvocationInfoWithCustomPosition(int position)
		{
			// Linear scan that returns the first info at the given position, or null when none
			// holds it.
			foreach (InvocationInfo invocationInfo in this)
			{
				if (invocationInfo.CustomPosition == position)
				{
					return invocationInfo;
				}
			}
			return null;
		}

		public new InvocationInfos Clone()
		{
			// Typed wrapper over the base Clone. The cast throws if the base returns a different
			// collection type.
			return (InvocationInfos)base.Clone();
		}
	}
}
