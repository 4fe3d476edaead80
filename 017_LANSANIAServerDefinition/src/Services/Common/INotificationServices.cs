/*
 * Declares one send call that reports its result as a bool.
 */
namespace LANSANIA.Server.Definition.Services.Common
{
    public interface INotificationServices
    {
        bool SendNotification(string to, string subject, string body, string path);
    }
}
