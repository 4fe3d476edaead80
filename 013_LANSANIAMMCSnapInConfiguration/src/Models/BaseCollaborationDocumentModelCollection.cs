using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Provides functionality for document collection related to a collaboration, i.e. permitted modifications limited by a collaboration.
	/// </summary>
	public class BaseCollaborationDocumentModelCollection : BaseDocumentModelCollection
	{
        private CollaborationModel collaborationModel;
		/// <summary>
		/// Both levels default to administrator; subclasses may set other levels through the
		/// protected properties.
		/// </summary>
		private ProtectionLevel importProtectionLevel = ProtectionLevel.AdminUser;
		private ProtectionLevel exportProtectionLevel = ProtectionLevel.AdminUser;

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseCollaborationDocumentModelCollection"/> class.
		/// </summary>
		/// <param name="logManager">Log manager</param>
		/// <param name="documentCollection">Document collection to be maintained by this collection.</param>
		/// <param name="collaborationModel">Underlying collaboration.</param>
		public BaseCollaborationDocumentModelCollection(LogManager logManager, DocumentCollectionBase documentCollection, CollaborationModel collaborationModel) 
            : base(logManager, documentCollection)
		{
            this.collaborationModel = collaborationModel;
		}

		#endregion
		#region properties

		/// <summary>
        /// Gets the collaboration of this collaboration document collection.
        /// </summary>
		public CollaborationModel CollaborationModel
		{
			get { return collaborationModel; }
		}

		/// <summary>
		/// Gets or sets import procetion level of this document collaboration collection..
		/// </summary>
		protected ProtectionLevel ImportProtectionLevel
		{
			get { return importProtectionLevel; }
			set { importProtectionLevel = value; }
		}

		/// <summary>
		/// Gets or sets export procetion level of this document collaboration collection..
		/// </summary>
		protected ProtectionLevel ExportProtectionLevel
		{
			get { return exportProtectionLevel; }
			set { exportProtectionLevel = value; }
		}

		#endregion
		#region methods
		
		/// <summary>
		/// Refreshes information from server.
		/// </summary>
        public override void Refresh()
		{
		}

        /// <summary>
        /// Checks if it is allowed to invoke import on instance of this class and throws exception
        /// if this is not allowed..
        /// </summary>
        /// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if able to import data.</returns>
        public override bool CanImport(bool throwException)
        {
            if (!base.CanImport(throwException))
            {
                return false;
            }

            // Runs only after the base check passed, so a refusal from the base is reported before
            // any rights check.
            return this.CheckUserRights(this.ImportProtectionLevel, throwException);
        }
		/// <summary>
		/// Checks if it is allowed to invoke export on instance of this class and throws exception
		/// if this is not allowed..
		/// </summary>
		/// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if able to export data.</returns>
        public override bool CanExport(bool throwException)
        {
            // Emptiness is checked before rights, so an empty collection reports that it is empty
            // even to a user without rights.
            if (!base.CanExport(throwException))
            {
                return false;
            }

            return this.CheckUserRights(this.ExportProtectionLevel, throwException);
        }
        
        /// <summary>
        /// Checks if the requested action may be performed by the currently logged on user.
        /// </summary>
        /// <param name="requestedProtectionLevel">Protection level required for the action.</param>
        /// <param name="throwException">True if should throw exception if operation is not allowed.</param>
        /// <returns>True if operation is allowed, otherwise false.</returns>
        protected bool CheckUserRights(ProtectionLevel requestedProtectionLevel, bool throwException)
        {
            ProtectionType requestedProtectionType = 
                (ProtectionType) Enum.Parse(typeof(ProtectionType), requestedProtectionLevel.ToString());

            if (!this.CollaborationModel.AllowAction(requestedProtectionType))
            {
                if (throwException)
                {
                    throw new InsufficientServerRightsException(
                        requestedProtectionLevel, 
                        (ProtectionLevel)Enum.Parse(typeof(ProtectionLevel), this.CollaborationModel.CurrentUser.ToString()));
                }
                return false;
            }

            return true; 
        }

        /// <summary>
        /// Gets the document models from the document collection of this document collaboration collection.
        /// </summary>
        /// <param name="index">Index of the document model instances.</param>
        /// <returns>Returns the document model of the requested index.</returns>
        public BaseCollaborationDocumentModel GetModel(int index)
        {
            // Builds a new wrapper on each call, so two calls with the same index return different
            // objects over the same document; an index out of range fails in the collection
            // indexer.
            BaseCollaborationDocumentModel baseModel =
                new BaseCollaborationDocumentModel(this.LogManager,
                                                   this.DocumentCollection[index], 
                                                   this.CollaborationModel);
            return baseModel;
        }
        #endregion
	}
}
