using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Toolkit
{
	/// <summary>
	/// Call context data of a running process; the logging framework reads its "ProcessId" attribute.
	/// </summary>
	[Serializable]
	public class ProcessRunCallContextData : BaseDiagnosticsCallContextData
	{
		public ProcessRunCallContextData(string processId)
		{
			AddAttributeEntry("ProcessId", processId);
		}

		protected ProcessRunCallContextData(SerializationInfo information, StreamingContext context)
			: base(information, context)
		{
		}
	}
}
