using System;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	/// Extends IPublisher with string and exception overloads, so an implementation has to provide
	/// all four Publish methods as well as Start, Stop and Flush.
	/// </summary>
	public interface IBaseInformationPublisher : LANSANIA.Diagnostics.Base.IPublisher
	{
		/// <summary>
		///		Log message.
		/// </summary>
		/// <param name="message">
		///		Message to write to log.
		/// </param>
		void Publish( string message );
		
		/// <summary>
		///		Log exception.
		/// </summary>
		/// <param name="exception">
		///		Exception to write to log.
		/// </param>
		void Publish( Exception exception );
		
		/// <summary>
		///		Log exception message.
		/// </summary>
		/// <param name="exception">
		///		Exception to write to log.
		/// </param>
		/// <param name="message">
		///		Message to write wit the exception.
		/// </param> 
		void Publish( Exception exception, string message );
	}
}
