/*
 * Declares the operations that a correlation's storage implementation must supply; it holds no
 * state or logic of its own. Each value operation appears twice: once keyed by the source value
 * and once, with the Inverted suffix, keyed by the target value. This lets callers find or change
 * a pair from either side.
 */
using System;

using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Extension.Correlation
{
	/// <summary>
	/// Base of the correlation implementations (table based and expression based) that Correlation delegates to.
	/// </summary>
	internal abstract class CorrelationImplementationBase
	{
		internal abstract void OnCreate();
		internal abstract void OnRemove();
		internal abstract void OnRename(string oldName, string newName);

		internal abstract void Add(object sourceValue, object targetValue);
		internal abstract void Update(object sourceValue, object targetValue);
		/// <summary>
		/// This overload lets the caller pass the original pair alongside the updated one, in
		/// addition to the two-argument form.
		/// </summary>
		internal abstract void Update(object originalSourceValue, object originalTargetValue, object updatedSourceValue, object updatedTargetValue);
		internal abstract void Delete(object sourceValue);
		internal abstract bool Exist(object sourceValue);
		internal abstract object Get(object sourceValue);

		internal abstract IteratorBaseCorrelation GetCorrelationIterator();
		/// <summary>
		/// startValue and maxNumberOfCorrelations bound the returned pairs. How the start value is
		/// matched, and what a zero maximum means, are left to each implementation.
		/// </summary>
		internal abstract IteratorBaseCorrelation GetCorrelationIterator(object startValue, int maxNumberOfCorrelations);
		/// <summary>
		/// The logicalOperator string combines the source and target prefix tests; the table-based
		/// page passes its filter's Method here.
		/// </summary>
		internal abstract IteratorBaseCorrelation GetCorrelationIteratorFiltered(string sourcePrefix, string targetPrefix, string logicalOperator);
		internal abstract IteratorBaseCorrelation GetCorrelationIteratorEquals(object sourceValue);

		internal abstract void AddInverted(object targetValue, object sourceValue);
		internal abstract void UpdateInverted(object targetValue, object sourceValue);
		internal abstract void DeleteInverted(object targetValue);
		internal abstract bool ExistInverted(object targetValue);
		internal abstract object GetInverted(object targetValue);

		internal abstract IteratorBaseCorrelation GetCorrelationIteratorInverted();
		internal abstract IteratorBaseCorrelation GetCorrelationIteratorInverted(object startValue, int maxNumberOfCorrelations);
		/// <summary>
		/// The inverted filtered variant takes the target prefix first, the reverse of
		/// GetCorrelationIteratorFiltered. Implementations and callers must keep this argument
		/// order.
		/// </summary>
		internal abstract IteratorBaseCorrelation GetCorrelationIteratorFilteredInverted(string targetPrefix, string sourcePrefix, string logicalOperator);
		internal abstract IteratorBaseCorrelation GetCorrelationIteratorEqualsInverted(object targetValue);
	}
}
