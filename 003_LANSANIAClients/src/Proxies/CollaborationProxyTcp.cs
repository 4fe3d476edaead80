using System;

namespace LANSANIA.Clients.Proxies
{
	using System.Net.Sockets;
	using LANSANIA.Clients;
	using LANSANIA.Clients.Spi;
	using LANSANIA.Clients.Spi.Exceptions;
	using LANSANIA.Server.ConfigServices;

	/// <summary>
	/// TCP-specific version of a collaboration proxy.
	/// </summary>
	internal class CollaborationProxyTcp : CollaborationProxy
	{
		#region Constructors

		/// <summary>
		/// Creates a CollaborationProxyTcp instance.
		/// </summary>
		/// <param name="aisServerProxy">Parent collaboration proxy factory.</param>
		/// <param name="collaborationName">Name of the collaboration.</param>
		internal CollaborationProxyTcp(AisServerProxyTcp aisServerProxy, string collaborationName)
			: base(aisServerProxy, collaborationName)
		{
		}

		#endregion

		#region Exception handling

		/// <summary>
		/// Converts a socket exception to a connect exception.
		/// </summary>
		/// <param name="ex">Socket exception.</param>
		/// <returns>
		/// AIS connect exception.
		/// </returns>
		private AisConnectException HandleSocketException(SocketException ex)
		{
			// The original SocketException is kept as the inner exception, so the low-level error
			// code stays available to callers; the Tcp state tells them which transport failed.
			return new AisConnectException(Resources.Resource_AisConnectException_ConnectionFailed.GetString(), 
				ex, 
				ConnectionState.Tcp);
		}

		#endregion

		#region CollaborationProxy Members

		/// <summary>
		/// Determines whether the collaboration has configuration or not.
		/// </summary>
		/// <param name="collaborationService">Collaboration service.</param>
		/// <param name="targetComponentPath">Target component, i.e. node in collaboration configuration tree.</param>
		/// <returns>
		/// True if the collaboration has configuration, otherwise false.
		/// </returns>
		protected override bool DoHasConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath)
		{
			// Only SocketException is translated; any other exception from the service, such as a
			// server-side rejection, passes through unchanged to the base class.
			try
			{
				return collaborationService.HasConfiguration(targetComponentPath);
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Gets the collaboration configuration.
		/// </summary>
		/// <param name="collaborationService">Collaboration service.</param>
		/// <param name="targetComponentPath">Target component, i.e. node in collaboration configuration tree.</param>
		/// <returns>
		/// Collaboration configuration.
		/// </returns>
		protected override string DoGetConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath)
		{
			try
			{
				return collaborationService.GetConfiguration(targetComponentPath);
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Updates the collaboration configuration.
		/// </summary>
		/// <param name="collaborationService">Collaboration service.</param>
		/// <param name="targetComponentPath">Target component, i.e. node in collaboration configuration tree.</param>
		/// <param name="configuration">Updated configuration.</param>
		protected override void DoSetConfiguration(ICollaborationConfigServices collaborationService, string targetComponentPath, string configuration)
		{
			try
			{
				// If the connection drops mid-call, the configuration may or may not have been
				// stored; the connect exception does not tell which.
				collaborationService.SetConfiguration(targetComponentPath, configuration);
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Changes the administrator password.
		/// </summary>
		/// <param name="collaborationService">Collaboration configuration services.</param>
		/// <param name="oldPassword">Old password.</param>
		/// <param name="newPassword">New password.</param>
		protected override void DoChangeAdministratorPassword(ICollaborationConfigServices collaborationService, string oldPassword, string newPassword)
		{
			try
			{
				// A socket failure here leaves it unknown whether the server applied the new
				// password, so a caller retrying with the old password may be refused.
				collaborationService.ChangeAdministratorPassword(oldPassword, newPassword);
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Changes the user password.
		/// </summary>
		/// <param name="collaborationService">Collaboration configuration services.</param>
		/// <param name="oldPassword">Old password.</param>
		/// <param name="newPassword">New password.</param>
		protected override void DoChangeUserPassword(ICollaborationConfigServices collaborationService, string oldPassword, string newPassword)
		{
			try
			{
				// Same translation as the administrator case; the passwords are passed through
				// untouched and are not part of the raised exception.
				collaborationService.ChangeUserPassword(oldPassword, newPassword);
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Reloads the current collaboration.
		/// </summary>
		/// <param name="collaborationService">Collaboration service.</param>
		protected override void DoReloadCollaboration(ICollaborationConfigServices collaborationService)
		{
			try
			{
				// A socket error during reload is reported as a connection failure even if the
				// server had already started reloading.
				collaborationService.ReloadCollaboration();
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		/// <summary>
		/// Checks the collaboration server state.
		/// </summary>
		/// <param name="collaborationService">Collaboration service.</param>
		/// <returns>
		///	Execution state.
		///	</returns>
		protected override ExecutionState DoCheckServerState(ICollaborationConfigServices collaborationService)
		{
			try
			{
				// Reading this property goes over the connection, so it can raise a
				// SocketException like the method calls and is wrapped the same way.
				return collaborationService.ExecutionState;
			}
			catch (SocketException ex)
			{
				throw HandleSocketException(ex);
			}
		}

		#endregion
	}
}
