/*
 * Exception for a server-rights shortfall, carrying the requested and current ProtectionLevel,
 * writing both into serialization data and appending whichever are known to the message text.
 */
using System;
using System.Runtime.Serialization;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
	[Serializable]
	public class InsufficientServerRightsException : ApplicationException
	{
		private ProtectionLevel requestedProtectionLevel;
		private ProtectionLevel currentProtectionLevel;

		public InsufficientServerRightsException()
		{
		}

		public InsufficientServerRightsException(string message)
			: base(message)
		{
		}

		public InsufficientServerRightsException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected InsufficientServerRightsException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context) { }

		/// <summary>
		/// Passes no message, so the base class supplies its default message text.
		/// </summary>
		public InsufficientServerRightsException(ProtectionLevel requestedProtectionLevel, ProtectionLevel currentProtectionLevel)
		{
			this.requestedProtectionLevel = requestedProtectionLevel;
			this.currentProtectionLevel = currentProtectionLevel;
		}

		public ProtectionLevel RequestedProtectionLevel
		{
			get { return requestedProtectionLevel; }
		}

		public ProtectionLevel CurrentProtectionLevel
		{
			get { return currentProtectionLevel; }
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stored after the base data, keyed by the property names.
			info.AddValue("RequestedProtectionLevel", requestedProtectionLevel);
			info.AddValue("CurrentProtectionLevel", currentProtectionLevel);
		}

		/// <summary>
		/// Rebuilt on each read; the current level is listed before the requested one.
		/// </summary>
		public override string Message
		{
			get
			{
				string message = base.Message;

				// Stays true until the header is written, so it appears at most once.
				bool append = true;

				if (currentProtectionLevel != ProtectionLevel.Unknown)
				{
					message += Environment.NewLine + "Additional Information:";
					append = false;

					message += Environment.NewLine + "Current protection level: " + currentProtectionLevel;
				}

				// Example: current Unknown, requested known, so the header is written here, then
				// the requested line; with both Unknown the base message returns unchanged.
				if (requestedProtectionLevel != ProtectionLevel.Unknown)
				{
					if (append)
					{
						message += Environment.NewLine + "Additional Information:";
						append = false;
					}
					message += Environment.NewLine + "Requested protection level: " + requestedProtectionLevel;
				}

				return message;
			}
		}
	}
}
