/*
 * Holds the resource name constant for the event logging extension.
 */
namespace LANSANIA.Server.Extension.EventLogging
{
	public struct Const
	{
		public const string ResourceName = "LANSANIA.Server.Extension.EventLoggingCompositeReportlets.Resources";
	}
}
