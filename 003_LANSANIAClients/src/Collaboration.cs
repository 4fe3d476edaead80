/*
 * Exposes one server-hosted collaboration through IConfigCollaboration, forwarding each call to a
 * CollaborationProxy obtained from the server proxy at construction. The interface members are
 * implemented explicitly and delegate to private methods, so callers reach them only through an
 * IConfigCollaboration reference. The two password methods turn server-side failures into client
 * exception types. The configuration and reload methods pass results and exceptions through
 * unchanged.
 */
using System;

using LANSANIA.Clients.Spi;
using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Clients.Spi.Configuration;
using LANSANIA.Clients.Proxies;
using LANSANIA.Clients.Resources;
using LANSANIA.Server.ConfigServices.Exceptions;

namespace LANSANIA.Clients
{
	/// <summary>
	/// This class represents a Collaboration. It is a wrapper to the remote .Net object.
	/// </summary>
	public class Collaboration : IConfigCollaboration
	{
	  /// <summary>
	  /// The proxy through which this collaboration is attached to an LANSANIA Server
	  /// </summary>
	  private CollaborationProxy _proxy;
		
		#region constructor
		/// <summary>
		/// The collaboration proxy is fetched once here and reused for every later call, so
		/// construction fails with whatever GetCollaborationProxy throws.
		/// </summary>
		internal Collaboration(AisServerProxy aisServerProxy, string collaborationName)
		{
      _proxy = aisServerProxy.GetCollaborationProxy(collaborationName);
    }
    #endregion constructor

    #region Change password
    private void ChangeAdministratorPassword(string oldPassword, string newPassword)
    {
      // Catch clauses are tried in order. The three rethrow clauses let those exception types out
      // with their original stack before the general clause at the end could replace them.
      try
      {
        _proxy.ChangeAdministratorPassword(oldPassword, newPassword);
      }
      catch (ArgumentException)
      {
        throw;
      }
      catch (AisConnectException)
      {
        throw;
      }
      catch (AisException)
      {
        throw;
      }
      catch (PasswordException)
      {
        // The original PasswordException is not attached as inner exception, so only the resource
        // message reaches the caller.
        throw new AisPasswordException(Resource_AisPasswordException_NotCorrect.GetString());
      }
      catch
      {
        // Any exception not matched above, of whatever type, is reported as missing collaboration
        // info with no inner exception.
        throw new AisException(Resource_AisException_CollaborationInfoNotExisting.GetString());
      }
    }
    #endregion Change password

    #region Change password
    /// <summary>
    /// Uses the same exception translation as the administrator variant, applied to the user
    /// password.
    /// </summary>
    private void ChangeUserPassword(string oldPassword, string newPassword)
    {
      try
      {
        _proxy.ChangeUserPassword(oldPassword, newPassword);
      }
      catch (ArgumentException)
      {
        throw;
      }
      catch (AisConnectException)
      {
        throw;
      }
      catch (AisException)
      {
        throw;
      }
      catch (PasswordException)
      {
        throw new AisPasswordException(Resource_AisPasswordException_NotCorrect.GetString());
      }
      catch
      {
        throw new AisException(Resource_AisException_CollaborationInfoNotExisting.GetString());
      }
    }
    #endregion Change password

    #region Configuration
    private bool HasConfiguration(string targetComponentPath)
    {
      // No exception translation happens here, so proxy exceptions reach the caller as raised.
      return _proxy.HasConfiguration(targetComponentPath);
    }

    private string GetConfiguration(string targetComponentPath)
    {
      return _proxy.GetConfiguration(targetComponentPath);
    }

    private void SetConfiguration(string targetComponentPath, string configuration)
    {
      _proxy.SetConfiguration(targetComponentPath, configuration);
    }
    #endregion Configuration

    #region Reload
    private void ReloadCollaboration()
    {
      _proxy.ReloadCollaboration();
    }
    #endregion Reload

    #region Explicit interface IConfigCollaboration implementation
    /// <summary>
    /// The explicit implementation keeps these members off the public surface of the class.
    /// </summary>
    void IConfigCollaboration.ChangeAdministratorPassword(string oldPassword, string newPassword)
    {
      this.ChangeAdministratorPassword(oldPassword, newPassword);
    }

    void IConfigCollaboration.ChangeUserPassword(string oldPassword, string newPassword)
    {
      this.ChangeUserPassword(oldPassword, newPassword);
    }

    bool IConfigCollaboration.HasConfiguration(string targetComponentPath)
    {
      return this.HasConfiguration(targetComponentPath);
    }

    string IConfigCollaboration.GetConfiguration(string targetComponentPath)
    {
      return this.GetConfiguration(targetComponentPath);
    }

    void IConfigCollaboration.SetConfiguration(string targetComponentPath, string configuration)
    {
      this.SetConfiguration(targetComponentPath, configuration);
    }

    void IConfigCollaboration.ReloadCollaboration()
    {
      this.ReloadCollaboration();
    }
    #endregion Explicit interface IConfigCollaboration implementation
  }
}
