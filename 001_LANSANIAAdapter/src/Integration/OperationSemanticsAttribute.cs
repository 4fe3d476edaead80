using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Use this method attribute to specify the meaning of protocol options within a web service.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false)]
	public class OperationSemanticsAttribute : Attribute
	{
		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="operationSemantics">The semantic of the operation.</param>
		public OperationSemanticsAttribute(OperationSemanticsFlag operationSemantics)
		{
			// The flag is fixed at construction. There is no setter, so it cannot be changed after
			// the attribute is created.
			this.operationSemantics = operationSemantics;
		}

		private OperationSemanticsFlag operationSemantics;

		/// <summary>
		/// The semantic of the operation.
		/// </summary>
		/// <value>The semantic of the operation.</value>
		public OperationSemanticsFlag OperationSemantics
		{
			get
			{
				return operationSemantics;
			}
		}
	}
}
