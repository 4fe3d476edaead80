/*
 * Wraps one collaboration hosted on the server for the configuration console, resolving and
 * starting its service, caching its CollaborationInfo inside the shared
 * CollaborationReferenceInfo, and pushing edits back to the server. InitCollaboration (or the
 * constructor that calls it) must run before most members, because CollaborationService and
 * CollaborationInfo read what Initialize stored in the reference object. Child models for
 * schedules, reports, applications, processes and other parts are built on demand over lists in
 * that cached info. CheckProtection sets the access level that AllowAction later tests, and raises
 * OnProtectionLevelChangedEvent. Socket failures are turned into ConnectionException.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Xml;
	using System.ServiceProcess;
	using System.Reflection;

	using LANSANIA.Adapter.Integration;
	using LANSANIA.Diagnostics.Logging;
	using LANSANIA.Server.Definition;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Definition.Services.Common;
	using S = LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Definition.Models.Contexts;

	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
	using LANSANIA.Clients.Spi.Helpers;

	public class CollaborationModel : BaseModel
	{
		private CollaborationReferenceInfo collaborationReferenceInfo;
		private ServerModel serverModel;
		/// <summary>
		/// Access level set only by CheckProtection; the constructor without the isInit flag never
		/// calls it, so the level stays at the enum default until CheckProtection runs.
		/// </summary>
		private ProtectionType currentUserLevel;

		private EventHandler protectionLevelChangedEvent;
		/// <summary>
		/// Guards InitCollaboration so the server lookup, start and assembly loading run once per
		/// model; it becomes true only after both steps succeed.
		/// </summary>
		private bool collaborationStarted;

		public CollaborationModel(LogManager logManager, ServerModel serverModel, CollaborationReferenceInfo collaborationReference)
			: base(logManager)
		{
			this.serverModel = serverModel;
			this.collaborationReferenceInfo = collaborationReference;
			collaborationStarted = false;
		}

		/// <summary>
		/// The isInit value is not read; this overload connects at once through InitCollaboration
		/// and then evaluates protection against an empty password.
		/// </summary>
		public CollaborationModel(LogManager logManager, ServerModel serverModel, CollaborationReferenceInfo collaborationReference, bool isInit)
			: base(logManager)
		{
			this.serverModel = serverModel;
			this.collaborationReferenceInfo = collaborationReference;
			InitCollaboration();
			this.CheckProtection(String.Empty);
		}

		/// <summary>
		/// A failure other than SocketException propagates unchanged and leaves
		/// collaborationStarted false, so a later call retries the whole sequence.
		/// </summary>
		public void InitCollaboration()
		{
			if (!collaborationStarted)
			{
				try
				{
					Initialize();
					this.CheckProtection(String.Empty);
					collaborationStarted = true;
				}
				catch (System.Net.Sockets.SocketException)
				{
					throw new Exceptions.ConnectionException("AIS Server not available");
				}
			}
		}

		/// <summary>
		/// A service already stored on the reference info is reused; otherwise the server looks it
		/// up by name. An existing CollaborationInfo on the reference is kept rather than replaced
		/// by the freshly fetched one, but the shadow-file loop runs over the fetched copy.
		/// </summary>
		private void Initialize()
		{
			ICollaborationService collaborationService;
			if (collaborationReferenceInfo.Service == null)
			{
				collaborationService = serverModel.ServerService.GetCollaboration(collaborationReferenceInfo.Name);
			}
			else
			{
				collaborationService = (ICollaborationService)collaborationReferenceInfo.Service;
			}

			// Starts the collaboration when it is in any state other than Started, so later calls
			// through its info services reach a running collaboration.
			if (collaborationService.ExecutionState != ExecutionState.Started)
			{
				collaborationService.Start();
			}

			collaborationReferenceInfo.Service = collaborationService;

			ICollaborationInfoServices collaborationInfoServices = collaborationService.CollaborationInfoServices;
			CollaborationInfo collaborationInfo = collaborationInfoServices.GetCollaborationInfo();
			if (collaborationReferenceInfo.CollaborationInfo == null)
			{
				collaborationReferenceInfo.CollaborationInfo = collaborationInfo;
			}

			foreach(TransformationInfo ti in collaborationInfo.TransformationInfos)
			{
				// An assembly that fails to load is skipped silently so the other shadow files
				// still load.
				try
				{
					if (ti.ShadowFile != null && ti.ShadowFile.Length > 0)
					{
						AssemblyLoader.Load(ti.ShadowFile);
					}
				}
				catch
				{}
			}
		}

		public string Name
		{
			get { return collaborationReferenceInfo.Name; }
		}

		public string DisplayName
		{
			get { return collaborationReferenceInfo.DisplayName; }
		}

		public bool IsReferencing
		{
			get { return collaborationReferenceInfo.IsReferencing; }
		}

		public bool IsConfigured
		{
			get { return collaborationReferenceInfo.IsConfigured; }
		}

		public DateTime ExpirationDate
		{
			get { return collaborationReferenceInfo.ExpirationDate; }
		}

		public ServerModel ServerModel
		{
			get { return serverModel; }
		}

		public CollaborationReferenceInfo CollaborationReferenceInfo
		{
			get { return collaborationReferenceInfo; }
		}

		public CollaborationInfo CollaborationInfo
		{
			get { return collaborationReferenceInfo.CollaborationInfo; }
		}

		public ServerInfo ServerInfo
		{
			get { return serverModel.ServerInfo; }
		}

		public ICollaborationService CollaborationService
		{
			get { return collaborationReferenceInfo.Service as ICollaborationService; }
		}

		public SchedulesModel SchedulesModel
		{
			// Each access builds a new model over the current CollaborationInfo lists, so state is
			// not kept between two reads of this or the sibling model properties.
			get { return new SchedulesModel(LogManager, CollaborationInfo.ScheduleInfos, this); }
		}

		public ReportsModel ReportsModel
		{
			get { return new ReportsModel(LogManager, this, CollaborationInfo.ReportInfos); }
		}

		public ApplicationsModel ApplicationsModel
		{
			get { return new ApplicationsModel(LogManager, this, CollaborationInfo.ApplicationInfos); }
		}

		public ActivitiesModel ActivitiesModel
		{
			get { return new ActivitiesModel(LogManager, this); }
		}

		public HistoriesModel HistoriesModel
		{
			get { return new HistoriesModel(LogManager, this); }
		}

		public ProcessesModel ProcessesModel
		{
			get { return new ProcessesModel(LogManager, this, CollaborationInfo.ProcessInfos); }
		}

		public CorrelationsModel CorrelationsModel
		{
			get { return new CorrelationsModel(LogManager, this, CollaborationInfo.CorrelationInfos); }
		}

		public TransformationsModel TransformationsModel
		{
			get { return new TransformationsModel(LogManager, this, CollaborationInfo.TransformationInfos); }
		}

		public bool CollaborationServiceIsNotNull()
		{
			ICollaborationService submissionService = CollaborationService;
			if (submissionService != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sends the cached info's editable fields to the server as name/value strings, with dates
		/// and counts formatted through XmlConvert and the date in UTC, then copies the context the
		/// server returns back into the cached info. The server's values therefore win over what
		/// was sent.
		/// </summary>
		internal void UpdateCollaborationInfo()
		{
			ICollaborationInfoServices collaborationInfoServices;
			try
			{
				collaborationInfoServices = CollaborationService.CollaborationInfoServices;
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new Exceptions.ConnectionException("AIS Server not available");
			}

			try
			{
				CollaborationInfo collaborationInfo = collaborationReferenceInfo.CollaborationInfo;
				CollaborationContext collaborationContext;
				NameValueCollection contextEntries = new NameValueCollection();
				contextEntries.Add("DisplayName", collaborationInfo.DisplayName);
				contextEntries.Add("NotificationOriginator", collaborationInfo.NotificationOriginator);
				contextEntries.Add("Email", collaborationInfo.Email);
				contextEntries.Add("Description", collaborationInfo.Description);
				contextEntries.Add("ExpirationDate", XmlConvert.ToString(collaborationInfo.ExpirationDate, XmlDateTimeSerializationMode.Utc));
				contextEntries.Add("AdminPassword", collaborationInfo.AdminPassword);
				contextEntries.Add("UserPassword", collaborationInfo.UserPassword);
				contextEntries.Add("WebServiceRootUrl", collaborationInfo.WebServiceRootUrl);
				contextEntries.Add("HistoryEntries", XmlConvert.ToString(collaborationInfo.HistoryEntries));
				contextEntries.Add("EventlogEntries", XmlConvert.ToString(collaborationInfo.EventlogEntries));

				collaborationContext = collaborationInfoServices.UpdateCollaborationContext(contextEntries);
				collaborationInfo.DisplayName = collaborationContext.DisplayName;
				collaborationInfo.NotificationOriginator = collaborationContext.NotificationOriginator;
				collaborationInfo.Email = collaborationContext.Email;
				collaborationInfo.Description = collaborationContext.Description;
				collaborationInfo.ExpirationDate = collaborationContext.ExpirationDate;
				collaborationInfo.AdminPassword = collaborationContext.AdminPassword;
				collaborationInfo.UserPassword = collaborationContext.UserPassword;
				collaborationInfo.WebServiceRootUrl = collaborationContext.WebServiceRootUrl;
				collaborationInfo.HistoryEntries = collaborationContext.HistoryEntries;
				collaborationInfo.EventlogEntries = collaborationContext.EventlogEntries;
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new Exceptions.ConnectionException("AIS Server not available");
			}
			catch (S.Exceptions.SynchronizationConflictException ex)
			{
				collaborationReferenceInfo.CollaborationInfo = collaborationInfoServices.GetCollaborationInfo();
				throw ex;
			}
			catch (S.Exceptions.NamingConflictException ex)
			{
				collaborationReferenceInfo.CollaborationInfo = collaborationInfoServices.GetCollaborationInfo();
				throw ex;
			}
			catch (S.Exceptions.LicenseException ex)
			{
				collaborationReferenceInfo.CollaborationInfo = collaborationInfoServices.GetCollaborationInfo();
				throw ex;
			}
			finally
			{
				foreach (TransformationInfo ti in CollaborationInfo.TransformationInfos)
				{
					try
					{
						if (ti.ShadowFile != null && ti.ShadowFile.Length > 0)
						{
							AssemblyLoader.Load(ti.ShadowFile);
						}
					}
					catch
					{}
				}
			}
		}

		/// <summary>
		/// Does nothing when no service is cached; otherwise the collaboration is stopped first and
		/// then removed by name from the server model's collaboration list.
		/// </summary>
		internal void DeleteCollaborationInfo()
		{
			try
			{
				ICollaborationService service = CollaborationService;
				if (service != null)
				{
					CollaborationService.Stop();
					this.ServerModel.CollaborationsModel.RemoveCollaboration(CollaborationInfo.Name);
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new Exceptions.ConnectionException("AIS Server not available");
			}
		}

		/// <summary>
		/// Checks run in order: an exception whose type is not marked serializable is wrapped in
		/// UnserializableException; otherwise a TargetInvocationException with an inner exception
		/// is logged as that inner exception; anything else is passed as is.
		/// </summary>
		public void AppendEventLog(Adapter.Integration.LogEntryType logEntryType, string message, Exception exception)
		{
			if(!exception.GetType().IsSerializable)
			{
				CollaborationService.CollaborationInfoServices.GetCollaborationContext().AppendLogEntry(logEntryType, message, new Diagnostics.Logging.UnserializableException(exception));
				return;
			} 
			if(exception is TargetInvocationException && exception.InnerException != null)
			{
				CollaborationService.CollaborationInfoServices.GetCollaborationContext().AppendLogEntry(logEntryType, message, exception.InnerException);
				return;
			}
			CollaborationService.CollaborationInfoServices.GetCollaborationContext().AppendLogEntry(logEntryType, message, exception);
		}

		public void LoadAssemblies()
		{
			this.serverModel.LoadAssemblies();
		}

		public Server.Definition.Models.AssemblySource.Proxies.AssembliesProxy GetAssembliesProxy()
		{
			return this.ServerModel.GetAssembliesProxy();
		}

		/// <summary>
		/// The server writes the export into a folder named after the collaboration under the
		/// system temp path, which is then zipped into targetFolder. Any error is logged and
		/// rethrown.
		/// </summary>
		public void ExportCollaboration(string targetFolder, string adminPassword, string userPassword, DateTime expirationDate)
		{
			string tempFolder = Path.Combine(System.IO.Path.GetTempPath(), this.CollaborationInfo.Name);

			try
			{
				serverModel.ServerService.ComponentServices.ExportCollaborationToDirectory(
					tempFolder, this.CollaborationInfo.Name,
					adminPassword, userPassword, expirationDate);

				ZipWrapper wrapper = new ZipWrapper(this.LogManager);
				wrapper.Zip(tempFolder, targetFolder);
			}
			catch (Exception ex)
			{
				this.LogManager.Append(ex);
				throw ex;
			}
			finally
			{
				// The temp folder is removed whatever the outcome, and a failed delete is ignored
				// so it does not hide the export's own result or exception.
				try
				{
					System.IO.Directory.Delete(tempFolder, true);
				}
				catch
				{
				}
			}
		}

		public string ExportFileName()
		{
			return CollaborationInfo.Name + ".zip";
		}

		/// <summary>
		/// A collaboration that is not referencing shows the disabled icon in all three slots; one
		/// that is referencing but not configured shows the not-configured icon; only a configured
		/// one gets distinct open and closed icons, with the result view using the closed one.
		/// </summary>
		internal void SetIcons(ref int openImageIndex, ref int closedImageIndex, ref int resultImageIndex,
			int icon_disabled, int icon_notconfigured, int icon_open, int icon_close)
		{
			if (!collaborationReferenceInfo.IsReferencing)
			{
				openImageIndex = icon_disabled;
				closedImageIndex = icon_disabled;
				resultImageIndex = icon_disabled;
			}
			else if (!collaborationReferenceInfo.IsConfigured)
			{
				openImageIndex = icon_notconfigured;
				closedImageIndex = icon_notconfigured;
				resultImageIndex = icon_notconfigured;
			}
			else 
			{
				openImageIndex = icon_open;
				closedImageIndex = icon_close;
				resultImageIndex = icon_close;
			}
		}

		/// <summary>
		/// An empty or null admin password gives everyone AdminUser. Otherwise the user password is
		/// checked the same way. Example: admin "a" and user "b" with password "b" give
		/// ApplicationUser, and password "c" gives None. The change event fires on every call, even
		/// when the level is unchanged.
		/// </summary>
		public ProtectionType CheckProtection(string password)
		{			
			if (CollaborationInfo.AdminPassword == null ||
                CollaborationInfo.AdminPassword.Length == 0 ||
				password == CollaborationInfo.AdminPassword)
			{
				this.currentUserLevel = ProtectionType.AdminUser;
			}
			else if (CollaborationInfo.UserPassword == null ||
                     CollaborationInfo.UserPassword.Length == 0 ||
					 password == CollaborationInfo.UserPassword)
			{
				this.currentUserLevel = ProtectionType.ApplicationUser;
			}
			else
			{
				this.currentUserLevel = ProtectionType.None;
			}

			if (this.protectionLevelChangedEvent != null)
			{
				this.protectionLevelChangedEvent(this, new EventArgs());
			}

			return currentUserLevel;
        }

		public ProtectionType CurrentUser
		{
			get
			{
				return this.currentUserLevel;
			}
		}

		/// <summary>
		/// Compares the enum's underlying values, so the declared order of ProtectionType ranks the
		/// levels and any level at or above the requested one is allowed.
		/// </summary>
		public bool AllowAction(ProtectionType requestedProtection)
		{
			return this.currentUserLevel >= requestedProtection;
		}

		public event EventHandler OnProtectionLevelChangedEvent
		{
			add { this.protectionLevelChangedEvent += value; }
			remove { this.protectionLevelChangedEvent -= value; }
		}

		/// <summary>
		/// Concatenates each application model's identity providers in application index order into
		/// one typed array; an empty array results when there are no applications.
		/// </summary>
		public IIdentityProviderModel[] GetIdentityProviders()
		{
			ArrayList identityProviders = new ArrayList();

			ApplicationsModel appModels = this.ApplicationsModel;
			for (int appIndex = 0; appIndex < appModels.Count; appIndex++)
			{
				ApplicationModel appModel = appModels.GetModel(appIndex);
				identityProviders.AddRange(appModel.GetIdentityProviders());
			}

			return (IIdentityProviderModel[])identityProviders.ToArray(typeof(IIdentityProviderModel));
		}
	}
}
