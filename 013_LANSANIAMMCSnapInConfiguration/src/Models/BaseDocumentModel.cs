using System;
using System.IO;
using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Base of the models of one server document (an application, an entity, a process ...).
	/// Update, delete and export run the subclass's *Imp method and turn the server's
	/// exceptions into the snap-in's model exceptions.
	/// </summary>
	public class BaseDocumentModel : BaseModel, IExportProvider
	{
		protected delegate void InvokeOperationDelegate(BaseOperationParameters operationParameters);

		private DocumentBase document;

		public BaseDocumentModel(LogManager logManager, DocumentBase document) : base(logManager)
		{
			this.document = document;
		}

		public DocumentBase Document
		{
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// The server service that owns the document.
		/// </summary>
		public object Service
		{
			get { return document.Service; }
		}

		public string Name
		{
			get { return document.Name; }
		}

		public bool IsConfigured
		{
			get { return document.IsConfigured; }
		}

		public bool IsReferencing
		{
			get { return document.IsReferencing; }
		}

		public void Update(BaseOperationParameters operationParameters)
		{
			InvokeVerb(new InvokeOperationDelegate(UpdateImp), operationParameters);
		}

		public void Delete(BaseOperationParameters operationParameters)
		{
			InvokeVerb(new InvokeOperationDelegate(DeleteImp), operationParameters);
		}

		public virtual bool CanDelete(bool throwException)
		{
			return true;
		}

		public virtual bool CanUpdate(bool throwException)
		{
			return true;
		}

		public virtual bool CanExport(bool throwException)
		{
			return true;
		}

		protected virtual void UpdateImp(BaseOperationParameters operationParameters)
		{
			throw new NotImplementedException("The method 'Update' is not implemented.");
		}

		protected virtual void DeleteImp(BaseOperationParameters operationParameters)
		{
			throw new NotImplementedException("The method 'Delete' is not implemented.");
		}

		/// <summary>
		/// Exports the document through the server method the parameters name into a temporary
		/// XML file and zips it under the parameters' zip file name.
		/// </summary>
		protected virtual void ExportImp(BaseOperationParameters operationParameters)
		{
			ExportOperationParameters exportOperationParameters = (ExportOperationParameters) operationParameters;
			this.CanExport(true);

			string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			string fileName = Path.Combine(tempPath, Path.GetFileNameWithoutExtension(exportOperationParameters.ZipFileName) + ".xml");
			Directory.CreateDirectory(tempPath);
			try
			{
				switch (exportOperationParameters.ParameterCounter)
				{
					case 0:
						exportOperationParameters.ExportServerMethodWithoutParameters(exportOperationParameters.Name, fileName);
						break;
					case 1:
						exportOperationParameters.ExportServerMethodWith1Parameter(exportOperationParameters.ApplicationName, exportOperationParameters.Name, fileName);
						break;
					case 2:
						exportOperationParameters.ExportServerMethodWith2Parameters(exportOperationParameters.ApplicationName, exportOperationParameters.EntityName, exportOperationParameters.Name, fileName);
						break;
					case 3:
						exportOperationParameters.ExportServerMethodWith3Parameters(exportOperationParameters.ApplicationName, exportOperationParameters.EntityName, exportOperationParameters.AssociationName, exportOperationParameters.Name, fileName);
						break;
				}
				new ZipWrapper(LogManager).ZipFiles(tempPath, exportOperationParameters.ZipFileName, false, System.Text.RegularExpressions.Regex.Escape(Path.GetFileName(fileName)));
			}
			finally
			{
				Directory.Delete(tempPath, true);
			}
		}

		/// <summary>
		/// Not implemented here, as in BaseDocumentModelCollection: a model that exports to a
		/// single file overrides it.
		/// </summary>
		public virtual void Export(string exportZipFileName)
		{
			throw new NotImplementedException("The method 'Export' is not implemented.");
		}

		/// <summary>
		/// Exports the document through the server method the parameters name, as the models'
		/// Export(string) overrides call it.
		/// </summary>
		protected void Export(ExportOperationParameters exportOperationParameters)
		{
			InvokeVerb(new InvokeOperationDelegate(ExportImp), exportOperationParameters);
		}

		bool IExportProvider.Enabled
		{
			get { return this.CanExport(false); }
		}

		/// <summary>
		/// Runs an operation, refused while HasConflictWithOperation, with the server's exceptions
		/// turned into model exceptions as BaseDocumentModelCollection.InvokeVerb does.
		/// </summary>
		protected void InvokeVerb(InvokeOperationDelegate delegatedMethod, BaseOperationParameters operationParameters)
		{
			if (HasConflictWithOperation)
			{
				CompensationOperation();
				return;
			}
			string message = string.Format("Error while invoking operation method '{0}'.", delegatedMethod.Method.Name);
			try
			{
				delegatedMethod(operationParameters);
			}
			catch (Server.Definition.Services.Exceptions.NamingConflictException ex)
			{
				throw new Models.Exceptions.NamingConflictException(message, ex);
			}
			catch (Server.Definition.Services.Exceptions.LicenseException ex)
			{
				throw new Models.Exceptions.LicenseException(message, ex);
			}
			catch (Server.Definition.Services.Exceptions.SynchronizationConflictException ex)
			{
				throw new Models.Exceptions.SynchronizationConflictException(message, ex);
			}
			catch (Server.Definition.Services.Exceptions.ConfigurationException ex)
			{
				throw new Models.Exceptions.ConfigurationException(message, ex);
			}
			catch (SocketException ex)
			{
				throw new ConnectionException(message, ex);
			}
		}
	}
}
