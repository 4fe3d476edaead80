using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Instrumentation
{
	/// <summary>
	/// Kind of an instrumented method call.
	/// </summary>
	public enum MethodType
	{
		/// <summary>
		/// Without explicit values, Asynchronous is 0 and Synchronous is 1.
		/// </summary>
		Asynchronous,
		Synchronous
	}
}
