using LANSANIA.Server.Extension.Correlation;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Extension.Correlation
{
	/// <summary>
	/// This class wrappes a LANSANIA.Server.Extension.Correlation.IteratorBaseCorrelation with a LANSANIA.Adapter.Integration.RelationIteratorBase. 
	/// It is used to be able to fetch out correlations for a correlation when internal data of the correlation is represented using
	/// a IteratorBaseCorrelation.
	/// </summary>
	public class RelationIteratorBaseWrapper : RelationIteratorBase
	{
		private IteratorBaseCorrelation iteratorBaseCorrelation;
		private bool inverted;

		/// <summary>
		/// When inverted is true, the iterator's target value becomes the relation's source
		/// identity and its source value becomes the target identity; Read, Dispose and lifetime
		/// calls always go straight to the iterator.
		/// </summary>
		public RelationIteratorBaseWrapper(IteratorBaseCorrelation iteratorBaseCorrelation, bool inverted)
		{
			this.iteratorBaseCorrelation = iteratorBaseCorrelation;
			this.inverted = inverted;
		}

		public override RelationData RelationData
		{
			get
			{
				// A new RelationData is built on every access and reflects the iterator's current
				// row, so read it again after each Read.
				RelationData relationData = new RelationData();

				if (!inverted)
				{
					// Both correlated values are cast to Identity, so the iterator must yield
					// Identity values or this getter throws an InvalidCastException.
					relationData.SourceIdentity = (Identity) iteratorBaseCorrelation.SourceCorrelatedValue;
					relationData.TargetIdentity = (Identity) iteratorBaseCorrelation.TargetCorrelatedValue;
				}
				else
				{
					relationData.SourceIdentity = (Identity) iteratorBaseCorrelation.TargetCorrelatedValue;
					relationData.TargetIdentity = (Identity) iteratorBaseCorrelation.SourceCorrelatedValue;
				}

				return relationData;
			}
		}

		public override bool Read()
		{
			return iteratorBaseCorrelation.Read();
		}

		public override void Dispose()
		{
			iteratorBaseCorrelation.Dispose();
		}

		public override object InitializeLifetimeService()
		{
			return iteratorBaseCorrelation.InitializeLifetimeService();
		}
	}
}
