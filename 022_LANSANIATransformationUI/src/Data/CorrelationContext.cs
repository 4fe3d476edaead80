using System;
using System.Collections;

using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// The correlation context holds the correlation chosen for each mapping component of the
	/// design time designer.
	/// </summary>
	internal class CorrelationContext
	{
		private Hashtable correlations;

		public CorrelationContext()
		{
			correlations = new Hashtable();
		}

		/// <summary>
		/// Returns the correlation of a component, or null when it has none.
		/// </summary>
		public CorrelationInfo this[string componentId]
		{
			get { return correlations[componentId] as CorrelationInfo; }
		}

		/// <summary>
		/// Sets the correlation of a component, replacing an earlier one.
		/// </summary>
		public void RegisterCorrelation(string componentId, CorrelationInfo correlation)
		{
			correlations[componentId] = correlation;
		}

		public void RemoveCorrelation(string componentId)
		{
			correlations.Remove(componentId);
		}

		/// <summary>
		/// True when the component's correlation reads its value from the given source.
		/// </summary>
		public bool IsCorrelatedSource(string componentId, TransformationProperty source)
		{
			CorrelationInfo correlation = this[componentId];
			return correlation != null && correlation.IsSourceProperty(source);
		}

		public CorrelationInfo[] GetCorrelations()
		{
			CorrelationInfo[] result = new CorrelationInfo[correlations.Count];
			correlations.Values.CopyTo(result, 0);
			return result;
		}

		public void Clear()
		{
			correlations.Clear();
		}
	}
}
