/*
 * Picks one of several values by index or by a boolean.
 */
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Functoids
{
	[Component("AISMiscellaneous")]
	public class MiscFunctions : FunctoidBase
	{
		public MiscFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public object Choose(int index, params object[] items)
		{
			// An index at or past the end yields null instead of an item.
			if (index < items.Length)
			{
				return items[index];
			}
			else
			{
				return null;
			}
		}

		[IntegrationMethod]
		public object IIf(bool expr, object truePart, object falsePart)
		{
			// The caller has already evaluated both parts; this only chooses which one to return.
			if (expr)
			{
				return truePart;
			}
			else
			{
				return falsePart;
			}
		}

		public override void Dispose()
		{
		}
	}
}
