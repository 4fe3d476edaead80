/*
 * Declares notifications sent to a web server when a collaboration changes, each passing the
 * collaboration's name and URL.
 */
using System;

namespace LANSANIA.Server.Definition.Services.Common
{
  public interface IWebServerServices
  {
    void CollaborationAdded(String name, String url);

    void CollaborationChanged(String name, String url);

    /// <summary>
    /// A rename carries both names so the old entry can be matched.
    /// </summary>
    void CollaborationRenamed(String oldName, String newName, String url);

    void CollaborationRemoved(String name, String url);

    void CollaborationStarted(String name, String url);

    void CollaborationStopped(String name, String url);

    WebServerCollaborationInfo[] GetCollaborations();
  }
}
