/*
 * Signals a duplicate complex type name within a type set, or a duplicate property name within a
 * document type.
 */
using System;
using System.Runtime.Serialization;

namespace LANSANIA.Adapter.Data.Definition
{
	/// <summary>
	/// Thrown when a type definition is invalid.
	/// </summary>
	[Serializable()]
	public class AisDataDefinitionException : ApplicationException
	{
		public AisDataDefinitionException()
		{
		}
		public AisDataDefinitionException(string message) : base(message)
		{
		}
		/// <summary>
		/// Rebuilds the exception when it is deserialized, as its Serializable attribute requires.
		/// </summary>
		protected AisDataDefinitionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
