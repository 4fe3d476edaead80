/*
 * Keeps one transformation of a collaboration in step between the server and the local
 * TransformationInfos collection, and opens the transformation designer on it. Update and delete
 * follow the same pattern as the other collaboration documents. When a stale entry is re-inserted,
 * AddSorted keeps the collection ordered by DisplayName. ShowDesigner checks the server, then
 * starts or activates one designer held in a static field shared by all instances.
 * StartTransformationDesigner reloads the document, resolves the source and target applications
 * and entities, and loads their assemblies. It opens an existing or new transformation and, on OK,
 * stores the result and updates the server. Whatever the outcome, it clears the shared designer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI;
using Syncfusion.Windows.Forms.Tools;
using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Clients.Spi.Helpers;
using SynchronizationConflictException = LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException;
using NamingConflictException = LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using LicenseException = LANSANIA.Server.Definition.Services.Exceptions.LicenseException;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Defines a model for the definition of a transformation.
	/// </summary>
	public class TransformationModel : BaseCollaborationDocumentModel
	{
		private TransformationsModel transformationsModel;
		/// <summary>
		/// Set once at construction and never reassigned. Server update and get calls use it, while
		/// local lookups use Document.Name.
		/// </summary>
		private string name;
		/// <summary>
		/// Static, so one designer slot is shared by every TransformationModel. It is non-null only
		/// while StartTransformationDesigner is running, because its finally block resets it.
		/// </summary>
		private static Designer designer = null;

		/// <summary>
		/// Create a new instance of TransformationModel
		/// </summary>
		public TransformationModel(LogManager logManager, CollaborationModel collaborationModel, TransformationsModel transformationsModel, TransformationInfo transformationInfo)
			: base(logManager, transformationInfo, collaborationModel)
		{
			this.transformationsModel = transformationsModel;
			this.name = transformationInfo.Name;

			Initialize();
		}

		#region Methods

		private void Initialize()
		{
			this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
			// Only updating is relaxed below the AdminUser default, so deleting and exporting
			// still need an admin.
			this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		internal void UpdateTransformationInfo()
		{
			this.Update( null );
		}

		protected override void UpdateImp(BaseOperationParameters operationParameters)
		{
			this.CanUpdate(true);

			// Get the current server side configuration
			{
				TransformationInfo oldTransformationInfo;
				ITransformationInfoServices transformationInfoService = null;

				// The stale entry is removed before the server call, and the finally block re-adds
				// whatever Document holds afterwards.
				oldTransformationInfo = this.CollaborationModel.CollaborationInfo.TransformationInfos[this.Document.Name];
				this.CollaborationModel.CollaborationInfo.TransformationInfos.Remove(oldTransformationInfo);

				ContextBase context = this.Document.Context as ContextBase;
				this.Document.DateModified = context.DateModified;
				transformationInfoService = this.Document.Service as ITransformationInfoServices;

				try
				{
					Document = transformationInfoService.UpdateTransformationInfo(this.name, this.Document);
				}
				catch (SynchronizationConflictException)
				{
					
					// For these three exceptions, Document is replaced with the server's current
					// copy before rethrowing, so the collection holds the server version rather
					// than the rejected edit. Other exceptions leave Document as it was.
					Document = transformationInfoService.GetTransformationInfo(this.name);
					throw;
				}
				catch (NamingConflictException)
				{
					Document = transformationInfoService.GetTransformationInfo(this.name);
					throw;
				}
				catch (LicenseException)
				{
					Document = transformationInfoService.GetTransformationInfo(this.name);
					throw;
				}
				finally
				{
					// Re-inserted by DisplayName order rather than appended, so the transformation
					// keeps its sorted position even after a failed update.
					this.CollaborationModel.CollaborationInfo.TransformationInfos.AddSorted(this.Document, "DisplayName");
				}
			}
		}

		internal void DeleteTransformationInfo()
		{
			this.Delete( null );
		}

		protected override void DeleteImp(BaseOperationParameters operationParameters)
		{
			this.CanDelete(true);
			// When no collaboration service is available, the method returns without deleting
			// anything or raising an error.
			ICollaborationService masterService = this.CollaborationModel.CollaborationService;
			if (masterService != null)
			{
				// The server delete runs before the local removal, so a failing server call leaves
				// the local entry in place.
				masterService.TransformationInfoServices.DeleteTransformationInfo(this.name);
				TransformationInfo localDocumentContent = this.CollaborationModel.CollaborationInfo.TransformationInfos[this.Document.Name];
				this.CollaborationModel.CollaborationInfo.TransformationInfos.Remove(localDocumentContent);
			}
		}

		#endregion

		#region Properties

		internal TransformationInfo Document
		{
			get { return base.Document as TransformationInfo; }
			set { base.Document = value; }
		}

		internal ITransformationInfoServices Service
		{
			get { return base.Service as ITransformationInfoServices; }
		}

		/// <summary>
		/// Gets the <see cref="TransformationInfo"/>.
		/// </summary>
		public TransformationInfo TransformationInfo
		{
			get { return this.Document; }
		}

		/// <summary>
		/// Gets the source <see cref="ApplicationInfo"/>.
		/// </summary>
		public ApplicationInfo SourceApplication
		{
			// Looks the application up by the name stored in the document. The null checks in
			// StartTransformationDesigner handle the case where it no longer exists in the
			// collaboration.
			get { return this.CollaborationModel.CollaborationInfo.ApplicationInfos[this.Document.SourceApplication];}
		}

		/// <summary>
		/// Gets the target <see cref="ApplicationInfo"/>.
		/// </summary>
		public ApplicationInfo TargetApplication
		{
			get { return this.CollaborationModel.CollaborationInfo.ApplicationInfos[this.Document.TargetApplication]; }
		}

		/// <summary>
		/// Gets the source <see cref="EntityInfo"/>.
		/// </summary>
		public EntityInfo SourceEntity
		{
			get { return this.SourceApplication.EntityInfos[this.Document.SourceEntity]; }
		}

		/// <summary>
		/// Gets the target <see cref="EntityInfo"/>.
		/// </summary>
		public EntityInfo TargetEntity
		{
			get { return this.TargetApplication.EntityInfos[this.Document.TargetEntity]; }
		}

		/// <summary>
		/// Gets the related <see cref="TransformationsModel"/>
		/// </summary>
		public TransformationsModel TransformationsModel
		{
			get { return this.transformationsModel; }
		}

		/// <summary>
		/// Imports transformation code.
		/// </summary>
		/// <param name="transformationCode">The transformation code.</param>
		public void ImportTransformationCode(string transformationCode)
		{
			this.Document.TransformationXml = transformationCode;
			// If the update throws, the exception propagates and the designer is not opened.
			UpdateTransformationInfo();

			// Open the designer.
			ShowDesigner();
		}

		/// <summary>
		/// Opens the transformation designer.
		/// </summary>
		public void ShowDesigner()
		{
			// Fails with ConnectionException before the designer is touched, so nothing opens
			// while the server is unreachable.
			if(!this.CollaborationModel.ServerModel.CheckServer())
			{
				throw new ConnectionException("AIS Server not available");
			}

			// A null slot means no designer is running, so a new one is started. Otherwise the
			// running one is brought to the front instead of opening a second.
			if (TransformationModel.designer == null)
			{
				StartTransformationDesigner();
				return;
			}

			TransformationModel.designer.Activate();
		}

		private void StartTransformationDesigner()
		{
			try
			{
				TransformationModel.designer = new Designer();

				#region load the assemblies

				// get the complete component information.
				ITransformationInfoServices transformationInfoService = this.Document.Service as ITransformationInfoServices;
				// Reloads the full document from the server by name, so the designer works on the
				// server's current transformation and not the cached copy.
				Document = transformationInfoService.GetTransformationInfo(this.Document.Name);

				ApplicationInfo sourceApplicationInfo = this.SourceApplication;
				ApplicationInfo targetApplicationInfo = this.TargetApplication;

				if (sourceApplicationInfo == null || targetApplicationInfo == null)
				{
					// Each early return below shows a message, logs it and exits. The finally
					// block still clears the shared designer.
					MessageBox.Show(Resource_TransformationApplicationError.GetString(), Resource_TransformationApplicationError_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					LogManager.Append(Resource_TransformationApplicationError.GetString());
					return;
				}

				EntityInfo sourceEntityInfo = this.SourceEntity;
				EntityInfo targetEntityInfo = this.TargetEntity;

				if (sourceEntityInfo == null || targetEntityInfo == null)
				{
					MessageBox.Show(Resource_TransformationApplicationError.GetString(), Resource_TransformationApplicationError_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					LogManager.Append(Resource_TransformationApplicationError.GetString());
					return;
				}

				// A null Reference means the entity has not been configured. A Reference of any
				// other type makes the cast throw, and the outer catch handles that.
				EntityBase sourceEntity = (EntityBase)sourceEntityInfo.Reference;
				EntityBase targetEntity = (EntityBase)targetEntityInfo.Reference;

				if (sourceEntity == null || targetEntity == null)
				{
					MessageBox.Show(Resource_TransformationEntityNotConfiguredError.GetString(), Resource_TransformationEntityNotConfiguredError_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					LogManager.Append(Resource_TransformationEntityNotConfiguredError.GetString());
					return;
				}

				AisDocument sourceTemplate = sourceEntity.GetDocumentTemplate();
				// An empty or missing document type description is filled from the entity's
				// context description before the templates reach the designer.
				if (sourceTemplate.GetDocumentType().Description == null || string.Empty.Equals(sourceTemplate.GetDocumentType().Description))
				{
					sourceTemplate.GetDocumentType().Description = sourceEntity.Context.Description;
				}
				AisDocument targetTemplate = targetEntity.GetDocumentTemplate();
				if (targetTemplate.GetDocumentType().Description == null || string.Empty.Equals(targetTemplate.GetDocumentType().Description))
				{
					targetTemplate.GetDocumentType().Description = targetEntity.Context.Description;
				}

				Assembly[] assemblies = new Assembly[2];
				string rootPath = this.CollaborationModel.ServerInfo.ConfigurationRootPath;

				// Application assemblies are expected in
				// Assemblies/ApplicationAssemblies/<application assembly path>/<entity assembly
				// name> under the configuration root.
				rootPath = Path.Combine(Path.Combine(rootPath, "Assemblies"), "ApplicationAssemblies");
				// Index 0 holds the source assembly and index 1 the target assembly. Because
				// Path.Combine returns its second argument when that argument is rooted, an
				// absolute AssemblyPath bypasses the root folder.
				assemblies[0] = AssemblyLoader.LoadWithReferences(Path.Combine(Path.Combine(rootPath, sourceApplicationInfo.AssemblyPath), this.SourceEntity.AssemblyName));
				assemblies[1] = AssemblyLoader.LoadWithReferences(Path.Combine(Path.Combine(rootPath, targetApplicationInfo.AssemblyPath), this.TargetEntity.AssemblyName));
				#endregion

				DesignerResult result;
				// A non-empty TransformationXml opens the existing transformation. Null or empty
				// starts a new one in the document's CodeLanguage, cast to TransformationLanguage.
				if (this.Document.TransformationXml != null && this.Document.TransformationXml.Length > 0)
				{
					result = TransformationModel.designer.OpenTransformation(
						sourceTemplate,
						targetTemplate,
						this.Document.TransformationXml,
						assemblies,
						this.CollaborationModel.CollaborationInfo.Reference as CollaborationBase,
						this.Document.DisplayName,
						sourceApplicationInfo.DisplayName,
						targetApplicationInfo.DisplayName,
						sourceEntity.DisplayName,
						targetEntity.DisplayName);
				}
				else
				{
					result = TransformationModel.designer.NewTransformation(
						sourceTemplate,
						targetTemplate,
						(TransformationLanguage) this.Document.CodeLanguage,
						assemblies,
						this.CollaborationModel.CollaborationInfo.Reference as CollaborationBase,
						this.Document.DisplayName,
						sourceApplicationInfo.DisplayName,
						targetApplicationInfo.DisplayName,
						sourceEntity.DisplayName,
						targetEntity.DisplayName);
				}

				// Only an OK result is saved. Any other result leaves the document unchanged.
				if (result.Result == DialogResult.OK)
				{
					// The source and target schemas are derived from the same templates the
					// designer used, and the designer's output XML replaces the stored
					// transformation.
					this.Document.SourceDocumentSchema = AisXmlSchemaHelper.DeriveSchema(sourceTemplate);
					this.Document.TargetDocumentSchema = AisXmlSchemaHelper.DeriveSchema(targetTemplate);
					this.Document.TransformationXml = result.XmlOutput.OuterXml;
					try
					{
						UpdateTransformationInfo();
					}
					catch (SynchronizationConflictException)
					{
						// A synchronization conflict or an AisDataException is reported and
						// swallowed here. Other update failures, such as naming or licence
						// conflicts, fall through to the outer catch.
						MessageBox.Show(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					catch (AisDataException aisDataException)
					{
						MessageBox.Show(Resource_TransformationGeneralException.GetString(), Resource_TransformationGeneralException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						LogManager.Append(aisDataException);
					}

					// Runs even when the update above failed in one of the two handled cases.
					if (File.Exists(this.Document.ShadowFile))
					{
						AssemblyLoader.Load(this.Document.ShadowFile);
					}
				}
			}
			catch (Exception ex)
			{
				// Logs through the collaboration model's log manager and shows a generic message,
				// so no exception from starting the designer reaches the caller.
				CollaborationModel.LogManager.Append(ex);
				MessageBox.Show(Resource_TransformationModel_StartTransformationDesigner_Exception.GetString(), Resource_TransformationModel_StartTransformationDesigner_ExceptionCaption.GetString());
			}
			finally
			{
				// Clears the shared slot on every exit path, so the next ShowDesigner call starts
				// a fresh designer.
				TransformationModel.designer = null;
			}
		}

		/// <summary>
		/// This method handles commands coming from the TransformationActionsNodeModel UI.
		/// </summary>
		public void TransformationModel_OnCustomEditorCreateEvent(object sender, NodeEventArgs args)
		{
					// Any ConnectionException from ShowDesigner propagates to whoever raised the
					// event.
					ShowDesigner();
		}

		#endregion

		public override void Export(string exportZipFileName)
		{
			// Hands the service's ExportTransformation method, the inherited Name and the zip path
			// to the base Export.
			Export(new Providers.ExportOperationParameters(Service.ExportTransformation, Name, exportZipFileName));
		}
	}
}
