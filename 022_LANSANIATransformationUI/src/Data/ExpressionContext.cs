namespace LANSANIA.Transformation.UI.Data
{
	using System;
	using System.Collections;

	using LANSANIA.Transformation.Data;

	/// <summary>
	/// Summary description for ExpressionContext.
	/// </summary>
	public class ExpressionContext
	{
		/// <summary>
		/// Keyed by component id, one expression per component; registering the same id again
		/// replaces the earlier entry.
		/// </summary>
		private Hashtable expressions;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExpressionContext()
		{
			this.expressions = new Hashtable();
		}

		// METHODS.
		/// <summary>
		/// Adds an expression to the context.
		/// </summary>
		/// <param name="componentId">Component identifier.</param>
		/// <param name="info">Expression to be register.</param>
		public void RegisterExpression(string componentId, ExpressionInfo info)
		{
			// The indexer overwrites instead of adding, so duplicate ids never throw.
			this.expressions[componentId] = info;
		}

		/// <summary>
		/// Removes an already registered expression from the context.
		/// </summary>
		/// <param name="componentId">Component identifier.</param>
		public void RemoveExpression(string componentId)
		{
			// Removing an id that was never registered does nothing.
			this.expressions.Remove(componentId);
		}

		/// <summary>
		/// Returns a registered expression.
		/// </summary>
		/// <param name="componentId">Component identifier.</param>
		/// <returns>Expression registered under that component identifier.</returns>
		public ExpressionInfo GetExpression(string componentId)
		{
			// Returns null for an unknown id instead of throwing.
			return this.expressions[componentId] as ExpressionInfo;
		}

		/// <summary>
		/// Determines if an expression has been registered.
		/// </summary>
		/// <param name="componentId">Component identifier.</param>
		/// <returns>Indicacion if an expression is registered under that component identifier.</returns>
		public bool HasExpression(string componentId)
		{
			// A stored null would count as absent, but the indexer setter never stores null.
			return (this.expressions[componentId] != null);
		}

		public ExpressionInfo this [string componentId]
		{
			get { return GetExpression(componentId); }
			set
				{
					// Assigning null through the indexer removes the entry, so the table holds
					// only non-null expressions.
					if (value == null)
					{
						RemoveExpression(componentId);
					}
					else
					{
						RegisterExpression(componentId, value);
					}
				}

		}

		/// <summary>
		/// Removes all registered expressions from the context.
		/// </summary>
		// OBJECT METHODS.
		public void Clear()
		{
			this.expressions.Clear();
		}

		/// <summary>
		/// Returns a collection of all registered expressions.
		/// </summary>
		/// <returns>Expression collection.</returns>
		// COLLECTIONS.
		public ExpressionInfo[] GetExpressions()
		{
			// Arrays are sized from the current count; the order follows the hashtable and need
			// not match GetComponentIDs.
			ExpressionInfo[] exps = new ExpressionInfo[this.expressions.Values.Count];
			this.expressions.Values.CopyTo(exps, 0);
			return exps;
		}

		/// <summary>
		/// Returns a collection of all registered component ids.
		/// </summary>
		/// <returns>Component id collection.</returns>
		public string[] GetComponentIDs()
		{
			string[] componentIDs = new string[this.expressions.Keys.Count];
			this.expressions.Keys.CopyTo(componentIDs, 0);
			return componentIDs;
		}
	}
}
