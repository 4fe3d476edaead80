/*
 * Exception with a fixed message for an attempt to configure an instance that is already
 * configured.
 */
using System;

namespace LANSANIA.Diagnostics.Instrumentation
{
	[Serializable]
	public class ConfigurationDoneException : Exception
	{
		public ConfigurationDoneException() : base("Can not set configuration on already configured instance. Shut down application and try again.")
		{
		}
	}
}
