/*
 * Declares a serializable exception type derived from ApplicationException, offering empty,
 * message-only and message-plus-inner-exception constructors.
 */
using System;
namespace LANSANIA.Adapter.Integration.Generic
{
	[Serializable]
	public class DynamicMethodException : ApplicationException
	{
		public DynamicMethodException()
		{
		}

		public DynamicMethodException(string message):base(message)
		{
		}

		/// <summary>
		/// Keeps the causing exception as InnerException for callers to inspect.
		/// </summary>
		public DynamicMethodException(string message, Exception inner):base(message, inner)
		{
		}
	}
}
