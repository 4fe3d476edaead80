using System;
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Instrumentation
{
	/// <summary>
	/// An Enum for flagging the levels of code instrumentation to perform.
	/// </summary>
	[Flags]
	public enum	InstrumentationLevel : int
	{
		/// <summary>
		/// No code instrumentation.
		/// </summary>
		None  = 0,
		/// <summary>
		/// Level 1 code instrumentation : Exceptions.
		/// </summary>
		Exceptions = 1,
		/// <summary>
		/// Level 2 code instrumentation : Exceptions and Method call information.
		/// </summary>
		MethodInfos = 2,
		/// <summary>
		/// Level 3 code instrumentation : Exceptions, Method calls information and Method argument information.
		/// </summary>
		ArgumentInfos = 4,

		/// <summary>
		/// Level 4 code instrumentation : Exceptions, Method calls information, Method argument information
		/// and Method Out/Ref parameter information.
		/// </summary>
		OutArgumentInfos = 8,

		/// <summary>
		/// Level 5 code instrumentation : Exceptions,Method calls information, Method argument information,
		/// Method Out/Ref parameter information and Method Return Value information.
		/// </summary>
		ReturnValue = 16,
		/// <summary>
		/// This bit has no inclusive meaning. All = 63 is the sum of the six bits 1 to 32.
		/// </summary>
		WorkingSetInfos = 32,
		/// <summary>
		/// All code instrumentation levels.
		/// </summary>
		All = 63
	}


	/// <summary>
	/// An enum for flagging the method callers that need instrumentation.
	/// </summary>
	[Flags]
	public enum InstrumentationCalls : int
	{
		/// <summary>
		/// No code instrumentation.
		/// </summary>
		None						= 0,
		/// <summary>
		/// Instruments all synchronous methods calls.
		/// </summary>
		SynchronousMethodCalls		= 1,
		/// <summary>
		/// Instruments all asynchronous method calls.
		/// </summary>
		ASynchronousMethodCalls	= 2,
		/// <summary>
		/// Instruments all method calls.
		/// </summary>
		AllMethodCalls				= 3
	}

	/// <summary>
	/// Delegate for Logging available parametero to the logging service delegate. 
	/// </summary>
	/// <param name="instrumentationEntry"> Entry has to log. </param>
	public delegate void LoggingCall(InstrumentationEntry instrumentationEntry);
}
