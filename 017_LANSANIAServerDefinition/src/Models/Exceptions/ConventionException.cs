using System;
using System.Runtime.Serialization;

namespace LANSANIA.Server.Definition.Models.Exceptions
{
	/// <summary>
	/// Raised when a reflected component breaks a convention of the component model.
	/// </summary>
	[Serializable]
	public class ConventionException : ApplicationException
	{
		public ConventionException(string message) : base(message)
		{
		}

		protected ConventionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
