namespace LANSANIA.Adapter.Integration.Runtime
{
	using System;

	/// <summary>
	/// Thrown when a component needs its context before the framework has set it.
	/// </summary>
	[Serializable]
	public class ContextException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ContextException"/>.
		/// </summary>
		/// <param name="message">the exception message</param>
		public ContextException(string message) : base(message)
		{
		}
	}
}
