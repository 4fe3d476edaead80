/*
 * A collection transformation whose Match override reports that no created document matches any
 * original.
 */
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation
{
	public class GenericCollectionTransformation : CollectionTransformation
	{
		public GenericCollectionTransformation ()
		{
		}

		protected override bool Match (AisDocument created, AisDocument original)
		{
			return false;
		}

    }
}
