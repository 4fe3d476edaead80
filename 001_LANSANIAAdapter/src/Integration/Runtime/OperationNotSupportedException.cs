namespace LANSANIA.Adapter.Integration.Runtime
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Thrown when an invalid operation is declared in a collaboration.
	/// </summary>
	/// <version>1.2</version>
	[Serializable]
	public class OperationNotSupportedException : ApplicationException, ISerializable
	{
		/// <summary>
		/// The operation name is written to the serialization info and read back from it, so it
		/// survives crossing a boundary.
		/// </summary>
		private string operationName;
	
		/// <summary>
		/// Initializes a new instnace of <see cref="OperationNotSupportedException"/>
		/// </summary>
		/// <param name="operationName">the operation name</param>
		/// <param name="message">the exception message</param>
		public OperationNotSupportedException(string operationName, string message) : base(message)
		{
			this.operationName = operationName;
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="OperationNotSupportedException"/>
		/// </summary>
		/// <param name="operationName">the operation name</param>
		/// <param name="message">the exception message</param>
		/// <param name="inner">the inner exception</param>
		public OperationNotSupportedException(string operationName, string message, Exception inner) : base(message, inner)
		{
			this.operationName = operationName;
		}

		/// <summary>
		/// Gets the name of the operation that was not supported.
		/// </summary>
		public string OperationName
		{
			get
			{
				return operationName;
			}
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">streaming context</param>
		public OperationNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			// The key "operationName" must match the one used in GetObjectData, or deserialization
			// throws.
			operationName = info.GetString("operationName");
		}

		/// <summary>
		/// Serialization method
		/// </summary>
		/// <param name="info">serialization information</param>
		/// <param name="context">streaming context</param>
		override public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The base data is written first so the message and inner exception are kept with the
			// operation name.
			base.GetObjectData(info, context);
			info.AddValue("operationName", operationName);
		}
	}
}
