using System;
using System.IO;
using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Reader;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using ConfigurationException=LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConfigurationException;
using NamingConflictException=LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Represents a document collection of document models holding collaboration information.
    /// </summary>
    public class CollaborationsModel : BaseCollectionModel
	{
		#region members

		private ServerModel serverModel;

		#endregion
		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CollaborationsModel"/> class.
		/// </summary>
		/// <param name="logManager">Log manager</param>
		/// <param name="serverModel">Corresponding server model.</param>
        public CollaborationsModel(LogManager logManager, ServerModel serverModel)
            : base(logManager)
		{
            this.serverModel = serverModel;
		}

		#endregion
		#region properties

		/// <summary>
		/// Gets the server model.
		/// </summary>
		public ServerModel ServerModel
		{
			get { return serverModel; }
        }

		/// <summary>
		/// Gets the collaboration reference information.
		/// </summary>
		public CollaborationReferenceInfos CollaborationReferenceInfos
		{
			get { return serverModel.ServerInfo.CollaborationReferenceInfos; }
		}

		#endregion
		#region methods
		
        /// <summary>
        /// Adds a new document of type collaboraiton to the underlying document collection.
        /// </summary>
        /// <param name="displayName">DisplayName to be used for new document instance.</param>
        /// <param name="description">Descriptoin for new document instance.</param>
        /// <param name="email">Email to be used for this collaboration.</param>
        /// <param name="webServiceRootUrl">Webservice root URL to be used for this collaboration.</param>
        /// <returns>Returns the newly added document.</returns>
        public CollaborationModel AddNewCollaboration(string displayName, string description, string email, string webServiceRootUrl)
		{
            ICollaborationService service;
            CollaborationReferenceInfo referenceInfo;
            CollaborationInfo collaborationInfo;
            string caption;

            caption = CommonHelpers.FilterIdentifier(displayName);
            // The caption is the unique internal name; the display name given by the user is kept
            // separately and may repeat.
            caption = CommonHelpers.CreateCaption(serverModel.ServerInfo.CollaborationReferenceInfos, "Collaboration", caption);

			service = serverModel.ServerService.AddCollaboration(caption, displayName);
			collaborationInfo = service.CollaborationInfoServices.GetCollaborationInfo();

            referenceInfo = new CollaborationReferenceInfo();
            // Takes the name the server reports rather than the caption sent, in case the server
            // adjusted it.
            referenceInfo.Name = collaborationInfo.Name;
            referenceInfo.DisplayName = displayName;
            referenceInfo.ExpirationDate = collaborationInfo.ExpirationDate;
            referenceInfo.IsConfigured = collaborationInfo.IsConfigured;
            referenceInfo.HasReference = collaborationInfo.HasReference;
            referenceInfo.IsReferencing = collaborationInfo.IsReferencing;
            referenceInfo.Service = service;
            referenceInfo.CollaborationInfo = collaborationInfo;

            // Added to the local list before the collaboration is fully configured, so the new
            // node appears at once.
            serverModel.ServerInfo.CollaborationReferenceInfos.AddSorted(referenceInfo, "DisplayName");
            CollaborationModel collaborationModel = new CollaborationModel(this.LogManager, this.serverModel, referenceInfo, true);
            
            collaborationInfo.WebServiceRootUrl = webServiceRootUrl;
            collaborationInfo.Description = description;
            collaborationInfo.DisplayName = displayName;
            collaborationInfo.Email = email;

            // The description, e-mail and URL are set on the info after creation and only reach
            // the server through this call.
            collaborationModel.UpdateCollaborationInfo();

            return collaborationModel;
		}

        /// <summary>
        /// Deletes a row from document collection depending on provided caption.
        /// </summary>
        /// <param name="caption">Caption for identifing internal structure element.</param>
        public void RemoveCollaboration(string caption)
        {
            try
            {
                // The server delete runs first; if it throws, the local list keeps the entry, so
                // both stay consistent.
                this.serverModel.ServerService.DeleteCollaboration(caption);                

                this.serverModel.ServerInfo.CollaborationReferenceInfos.Remove(this.serverModel.ServerInfo.CollaborationReferenceInfos[caption]);

            }
            catch (SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }


        /// <summary>
        /// Checks if the collaboration's displayname already exists in this collection.
        /// </summary>
        /// <param name="displayName">Display name to check for existence.</param>
        public bool CollaborationDisplayNameExists(string displayName)
        {
            foreach (CollaborationReferenceInfo collaborationReferenceInfo in serverModel.ServerInfo.CollaborationReferenceInfos)
            {
                // Exact, case-sensitive comparison; a null displayName throws here.
                if (displayName.Equals(collaborationReferenceInfo.DisplayName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Addsa new document of type collaboraiton to the underlying document collection.
        /// </summary>
        /// <param name="displayName">DisplayName to be used for new document instance.</param>
        /// <param name="sourcePath">Source path where the collaboration is located.</param>
        /// <param name="clearLogs">True if should clear logs.</param>
        /// <returns>Returns the newly added document.</returns>
        public CollaborationModel ImportNewCollaboration(string displayName, string sourcePath, bool clearLogs)
        {
            ICollaborationService service;
            CollaborationReferenceInfo referenceInfo;
            CollaborationInfo collaborationInfo;

            string caption;

            caption = CommonHelpers.FilterIdentifier(displayName);
            caption = CommonHelpers.CreateCaption(serverModel.ServerInfo.CollaborationReferenceInfos, "Collaboration", caption);

            // The directory contents are copied into a collaboration under the new caption before
            // the server is asked to open it.
            serverModel.ServerService.ComponentServices.ImportCollaborationFromDirectory(sourcePath, caption, displayName);
            service = serverModel.ServerService.ImportCollaboration(caption);
			collaborationInfo = service.CollaborationInfoServices.GetCollaborationInfo();

			referenceInfo = new CollaborationReferenceInfo();
			// Uses the caption sent, not a name read back from the server as AddNewCollaboration
			// does.
			referenceInfo.Name = caption;
			referenceInfo.DisplayName = displayName;
			referenceInfo.ExpirationDate = collaborationInfo.ExpirationDate;
			referenceInfo.IsConfigured = collaborationInfo.IsConfigured;
			referenceInfo.HasReference = collaborationInfo.HasReference;
			referenceInfo.IsReferencing = collaborationInfo.IsReferencing;
			referenceInfo.Service = service;
			referenceInfo.CollaborationInfo = collaborationInfo;

			serverModel.ServerInfo.CollaborationReferenceInfos.AddSorted(referenceInfo, "DisplayName");
            
			CollaborationModel collaborationModel = new CollaborationModel(this.LogManager, this.serverModel, referenceInfo);

            collaborationModel.UpdateCollaborationInfo();

            if (clearLogs)
            {
                // Clearing logs is best effort: any failure reading or deleting the log or history
                // file is ignored and the import still completes.
                try
                {
                    EventFileBlockReader reader = new EventFileBlockReader(collaborationInfo.LogFile);
                    reader.Clear();

                    File.Delete(collaborationInfo.HistoryFile);
                }
                catch
                {
                }
            }

            // Initialised last, after the optional log clearing, so it starts with the cleared
            // logs.
            collaborationModel.InitCollaboration();

            return collaborationModel;
        }

        #endregion
	}
}
