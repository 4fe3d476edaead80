/*
 * Exception carrying the name involved in a synchronization conflict and its
 * SynchronizationConflictType. GetObjectData writes both values under the keys name and
 * conflictType, and the serialization constructor reads them back under the same keys, with the
 * enum stored as an int.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
	#region SynchronizationConflictException

	/// <summary>
	/// Is thrown when an error occured on a SynchronizationConflictException
	/// </summary>
	[Serializable()]
	public class SynchronizationConflictException : ApplicationException, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Chains to the four-argument constructor with a null inner exception.
		/// </summary>
		public SynchronizationConflictException(string name, SynchronizationConflictType conflictType, string message) : this(name, conflictType, message, null)
		{}

		public SynchronizationConflictException(string name, SynchronizationConflictType conflictType, string message, Exception inner) : base(message, inner) 
		{ 
			this.name = name; 
			this.conflictType = conflictType; 
		}

		public SynchronizationConflictException(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			this.name = info.GetString("name");
			this.conflictType = (SynchronizationConflictType)info.GetInt32("conflictType");
		}

		#endregion

		#region Public methods

		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The base call saves the message and inner exception before the two extra values are
			// added.
			base.GetObjectData(info, context);
			info.AddValue("name", this.name);
			info.AddValue("conflictType", (int)this.conflictType);
		}

		#endregion
		#region Internal vars

		private SynchronizationConflictType conflictType;
		private string name;

		#endregion
	}

	#endregion
}
