using System;
using System.ServiceProcess;

using LANSANIA.Clients.Exceptions;
using LANSANIA.Clients.Resources;

namespace LANSANIA.Clients.Helpers
{
  /// <summary>
  /// Helper class to start and stop AIS Server through the NT service API
  /// </summary>
  internal class NtService
  {
    private const string DEFAULT_SERVICENAME = "AIS2SrvSvc";

    /// <summary>
    /// Hides the default constructor
    /// </summary>
    private NtService() { }

    #region service control
    /// <summary>
    /// Starts an AIS Server as Windows NT service
    /// </summary>
    /// <param name="inServerName">The name of the AIS Server as NT service</param>
    /// <param name="waitForRunning">True if the method should wait until the start of the server has really finished</param>
    internal static void Start(string inServerName, bool waitForRunning)
    {
      ServiceController controller = null;
      string serverName = inServerName;

      // A null name falls back to the default service name; an empty string is passed on unchanged
      // and will not match.
      if (serverName == null)
      {
        serverName = DEFAULT_SERVICENAME;
      }

      controller = FindService(serverName);
      if (controller == null)
      {
        throw new AisNtServiceException(Resource_AisNtServiceException_NTServiceNotFound.GetString(serverName));
      }

      // Refresh before reading Status, since the controller may hold a stale status.
      controller.Refresh();
      // Only a Stopped service is started; any other state, including StartPending or Paused,
      // leaves the method returning without action.
      if (controller.Status.Equals(ServiceControllerStatus.Stopped))
      {
        try
        {
          controller.Start();
          if (waitForRunning)
          {
            // WaitForStatus throws System.ServiceProcess.TimeoutException after one minute, which
            // is wrapped below like any start failure.
            controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
          }
        }
        catch (Exception ex)
        {
          throw new AisNtServiceException(Resource_AisNtServiceException_StartingFailed.GetString(serverName), ex);
        }
      }
    }

    /// <summary>
    /// Stops an AIS Server as Windows NT service
    /// </summary>
    /// <param name="inServerName">The name of the AIS Server as NT service</param>
    /// <param name="waitForStopped">True if the method should wait until the stop of the server has really finished</param>
    internal static void Stop(string inServerName, bool waitForStopped)
    {
      ServiceController controller = null;
      string serverName = inServerName;

      if (serverName == null)
      {
        serverName = DEFAULT_SERVICENAME;
      }

      controller = FindService(serverName);
      if (controller == null)
      {
        throw new AisNtServiceException(Resource_AisNtServiceException_NTServiceNotFound.GetString(serverName));
      }

      controller.Refresh();
      // Any state other than Stopped triggers Stop, so a service already in StopPending is asked
      // to stop again.
      if (controller.Status != ServiceControllerStatus.Stopped)
      {
        try
        {
          controller.Stop();
          if (waitForStopped)
          {
            controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
          }
        }
        catch (Exception ex)
        {
          throw new AisNtServiceException(Resource_AisNtServiceException_StoppingFailed.GetString(serverName), ex);
        }
      }
    }
    #endregion

    #region findService
    /// <summary>
    /// Matches ServiceName exactly and case-sensitively, not DisplayName; returns null when nothing
    /// matches.
    /// </summary>
    private static ServiceController FindService(string serviceName)
    {
      ServiceController controller = null;
      ServiceController[] controllers = ServiceController.GetServices();

      foreach (ServiceController current in controllers)
      {
        if (current.ServiceName == serviceName)
        {
          controller = current;
          break;
        }
      }

      return controller;
    }
    #endregion
  }
}
