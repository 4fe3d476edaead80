using System;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library.Forms;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// <see cref="BaseDocumentModel"/> for documents which are stored per collaboration.
	/// </summary>
	public class BaseCollaborationDocumentModel : BaseDocumentModel
	{
		#region Fields

		/// <summary>
		/// The related <see cref="CollaborationModel"/>.
		/// </summary>
		private CollaborationModel collaborationModel;
		private ComponentConfiguratorUI componentConfiguration;
			/// <summary>
			/// Every right defaults to AdminUser, so a derived model that never lowers a level
			/// stays restricted to administrators.
			/// </summary>
			private ProtectionLevel deleteProtectionLevel = ProtectionLevel.AdminUser;
			private ProtectionLevel updateProtectionLevel = ProtectionLevel.AdminUser;
			private ProtectionLevel exportProtectionLevel = ProtectionLevel.AdminUser;

		#endregion

		#region Constructor
		/// <summary>
		/// Create a new instance of BaseCollaborationDocumentModel
		/// </summary>
		public BaseCollaborationDocumentModel(
			LogManager logManager,
			DocumentBase document,
			CollaborationModel collaborationModel) : base(logManager, document)
		{
			this.collaborationModel = collaborationModel;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the related <see cref="CollaborationModel"/>
		/// </summary>
		public CollaborationModel CollaborationModel
		{
			get { return collaborationModel; }
		}
		
		protected ProtectionLevel DeleteProtectionLevel
		{
			get { return deleteProtectionLevel; }
			set { deleteProtectionLevel = value; }
		}

		protected ProtectionLevel UpdateProtectionLevel
		{
			get { return updateProtectionLevel; }
			set { updateProtectionLevel = value; }
		}

		protected ProtectionLevel ExportProtectionLevel
		{
			get { return exportProtectionLevel; }
			set { exportProtectionLevel = value; }
		}

		public virtual string IdentityProviderName
		{
			// Derived models that use an identity provider must override this, because the base
			// getter always throws.
			get { throw new NotImplementedException(string.Format("The model of type '{0}' does not implement the property IdentityProviderName.", this.GetType().Name)); }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The check reads DeleteProtectionLevel when called, so derived constructors must set the
		/// levels before the first check.
		/// </summary>
		public override bool CanDelete(bool throwException)
		{
			return CheckUserRights(this.DeleteProtectionLevel, throwException);
		}

		public override bool CanUpdate(bool throwException)
		{
			return CheckUserRights(this.UpdateProtectionLevel, throwException);
		}

		public override bool CanExport(bool throwException)
		{
			return CheckUserRights(this.ExportProtectionLevel, throwException);
		}

		protected override void DeleteImp(BaseOperationParameters operationParameters)
		{
			base.DeleteImp(operationParameters);
		}

		protected override void UpdateImp(BaseOperationParameters operationParameters)
		{
			base.UpdateImp(operationParameters);
		}

		protected override void ExportImp(BaseOperationParameters operationParameters)
		{
			base.ExportImp(operationParameters);
		}

		/// <summary>
		/// Checks the users rights.
		/// </summary>
		/// <param name="requestedProtectionLevel">The requested protection level.</param>
		/// <param name="throwException">if set to <c>true</c> [throw exception].</param>
		/// <returns></returns>
		protected bool CheckUserRights(ProtectionLevel requestedProtectionLevel, bool throwException)
		{
			// ProtectionLevel is mapped to ProtectionType by member name, so both enums must keep
			// matching names or Enum.Parse throws ArgumentException.
			ProtectionType protectionLevel = (ProtectionType)Enum.Parse(typeof(ProtectionType), requestedProtectionLevel.ToString());

			if (!this.CollaborationModel.AllowAction(protectionLevel))
			{
				// The current user's level is parsed into ProtectionLevel by name for the
				// exception message, so every user kind reported by CurrentUser needs a
				// ProtectionLevel member of the same name.
				if (throwException) throw new InsufficientServerRightsException(requestedProtectionLevel, (ProtectionLevel)Enum.Parse(typeof(ProtectionLevel), this.CollaborationModel.CurrentUser.ToString()));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Appends a log entry in the context of the current document.
		/// </summary>
		/// <param name="logEntryType">The type of the log entry.</param>
		/// <param name="message">A string containing the message to be logged.</param>
		/// <param name="exception">An <see cref="Exception"/> to be logged.</param>
		public virtual void AppendEventLog(LogEntryType logEntryType, string message, Exception exception)
		{
			this.Document.Context.AppendLogEntry(logEntryType, message, exception);
		}

		/// <summary>
		/// Builds the property pages of the component's own IConfiguration for the node's sheet.
		/// The component's configuration is applied after the pages stored their data, so the
		/// node's close handler reads it through OnPropertyPageAppliedHelper. An unconfigured
		/// component opens the sheet on its first page, with Apply enabled.
		/// </summary>
		public void CreateRuntimePropertyPagesHelper(ref PropertySheet propertySheet, object component, bool isConfigured, string displayName,
			out PropertyPage[] propertyPages, out bool activateApply, out Type pageType)
		{
			ComponentConfiguratorUI configurator = new ComponentConfiguratorUI(null, component as LANSANIA.Adapter.Integration.Runtime.ComponentBase, null, isConfigured);
			this.componentConfiguration = configurator;
			propertyPages = configurator.PropertyPages;
			// The sheet raises its apply after every changed page stored its data, so an apply of
			// any page (the node's own General page too) confirms the component's configuration.
			propertySheet.OnApplyEvent += new EventHandler(configurator.PropertySheetApply);
			propertySheet.OnCancelEvent += new EventHandler(configurator.PropertySheetCancel);
			propertySheet.OnCloseEvent += new EventHandler(configurator.PropertySheetClose);
			activateApply = configurator.ActivateApply && propertyPages.Length > 0;
			pageType = (!configurator.IsConfigured && propertyPages.Length > 0) ? propertyPages[0].ControlType : null;
		}

		/// <summary>
		/// Returns the applied configuration of a confirmed property sheet.
		/// </summary>
		public virtual string OnPropertyPageAppliedHelper()
		{
			// componentConfiguration is set by CreateRuntimePropertyPagesHelper; without it the
			// component's pages were never shown.
			if (this.componentConfiguration == null)
			{
				throw new ConnectionException("AIS Server not available");
			}
			else
			{
				// Null is returned both when the sheet was cancelled and when the applied
				// configuration is invalid, so callers cannot tell the two apart.
				if (this.componentConfiguration.PropertySheetConfirmed && this.componentConfiguration.AppliedConfigurationIsValid)
				{
					return this.componentConfiguration.AppliedConfiguration;
				}
				return null;
			}
		}
		#endregion
	}
}
