/*
 * Exception that carries the SpoolerProcessIdInfo of the process it concerns, alongside the usual
 * message and inner exception. The process id is written to and read back from serialization data
 * under the same key, so it survives serialization.
 */
using LANSANIA.Server.Definition.Models.SpoolerSource;
using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
	/// <summary>
	/// Exception for target process.
	/// </summary>
	[Serializable()]
	public class TargetProcessException : ApplicationException, ISerializable
	{
		private SpoolerProcessIdInfo processId;
		/// <summary>
		/// Uses an empty message and keeps only the process id and the inner exception.
		/// </summary>
		public TargetProcessException(SpoolerProcessIdInfo processId, Exception inner)
			: this(processId, string.Empty, inner)
		{
		}

		public TargetProcessException(SpoolerProcessIdInfo processId, string message, Exception inner)
			: base(message, inner)
		{
			this.processId = processId;
		}

		/// <summary>
		/// Deserialization constructor; it reads back the value that GetObjectData stored.
		/// </summary>
		public TargetProcessException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			processId = (SpoolerProcessIdInfo) info.GetValue("processId", typeof(SpoolerProcessIdInfo));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key must match the one read in the deserialization constructor, or the process
			// id is not restored.
			info.AddValue("processId", processId);
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Process identification.
		/// </summary>
		public SpoolerProcessIdInfo ProcessId
		{
			get
			{
				return processId;
			}
			set
			{
				processId = value;
			}
		}
	}
}
