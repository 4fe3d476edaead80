/*
 * Packages one multi-export call: a delegate of one of four shapes plus its arguments. Unlike the
 * single-export parameters, there is no Name, so each delegate takes only the scoping names and
 * the zip file name. Each constructor sets exactly one delegate, records in ParameterCounter how
 * many scoping names it received (0 to 3) and leaves the other delegates and unused names null.
 * All values are read-only after construction.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	public class MultiExportOperationParameters:BaseOperationParameters
	{
		private string zipFileName;
		public string ZipFileName
		{
			get
			{
				return this.zipFileName;
			}
		}


		private string applicationName;
		public string ApplicationName
		{
			get
			{ 
				return this.applicationName;
			}
		}

	
		private string entityName;
		public string EntityName
		{
			get
			{ 
				return this.entityName;
			}
		}


		private string associationName;
		public string AssociationName
		{
			get
			{ 
				return this.associationName;
			}
		}


		#region delegates

		/// <summary>
		/// Used with ParameterCounter 1: takes the application name and the file name.
		/// </summary>
		public delegate void MultiExportServerMethodHandlerWith1Parameter(string applicationName, string fileName);
		private MultiExportServerMethodHandlerWith1Parameter exportServerMethodWith1Parameter;
		public MultiExportServerMethodHandlerWith1Parameter ExportServerMethodWith1Parameter
		{
			get
			{
				return this.exportServerMethodWith1Parameter;
			}
		}


		public delegate void MultiExportServerMethodHandlerWith2Parameters(string applicationName, string entityName, string fileName);
		private MultiExportServerMethodHandlerWith2Parameters exportServerMethodWith2Parameters;
		public MultiExportServerMethodHandlerWith2Parameters ExportServerMethodWith2Parameters
		{
			get
			{ 
				return this.exportServerMethodWith2Parameters;
			}
		}


		public delegate void MultiExportServerMethodHandlerWith3Parameters(string applicationName, string entityName, string associationName, string fileName);
		private MultiExportServerMethodHandlerWith3Parameters exportServerMethodWith3Parameters;
		public MultiExportServerMethodHandlerWith3Parameters ExportServerMethodWith3Parameters
		{
			get
			{ 
				return this.exportServerMethodWith3Parameters;
			}
		}


		/// <summary>
		/// Counter 0 shape: only the target file name is passed, with no application, entity or
		/// association scope.
		/// </summary>
		public delegate void MultiExportServerMethodHandlerWithoutParameters(string fileName);
		private MultiExportServerMethodHandlerWithoutParameters exportServerMethodWithoutParameters;
		public MultiExportServerMethodHandlerWithoutParameters ExportServerMethodWithoutParameters
		{
			get
			{ 
				return this.exportServerMethodWithoutParameters;
			}
		}

		#endregion

		/// <summary>
		/// Always replaced by 0 to 3 in the constructors. Example: counter 2 means
		/// ExportServerMethodWith2Parameters is the delegate set, called as (ApplicationName,
		/// EntityName, ZipFileName).
		/// </summary>
		private int parameterCounter = -1;
		public int ParameterCounter
		{
			get
			{ 
				return this.parameterCounter;
			}
		}

		/// <summary>
		/// ApplicationName, EntityName and AssociationName remain null for this shape.
		/// </summary>
		public MultiExportOperationParameters(MultiExportServerMethodHandlerWithoutParameters exportMethod,  string zipFileName)
		{
			this.exportServerMethodWithoutParameters = exportMethod;
			this.zipFileName = zipFileName;
			this.parameterCounter = 0;
		}
		


     	public MultiExportOperationParameters(MultiExportServerMethodHandlerWith1Parameter exportMethod, string applicationName, string zipFileName)
		{
			this.exportServerMethodWith1Parameter = exportMethod;
			this.applicationName = applicationName;
			this.zipFileName = zipFileName;
			this.parameterCounter = 1;
		}

		
		public MultiExportOperationParameters(MultiExportServerMethodHandlerWith2Parameters exportMethod, string applicationName, string entityName, string zipFileName)
		{
			this.exportServerMethodWith2Parameters = exportMethod;
			this.applicationName = applicationName;
			this.entityName = entityName;
			this.zipFileName = zipFileName;
			this.parameterCounter = 2;
		}
		
		
		/// <summary>
		/// Counter 3: every scoping name is set and only ExportServerMethodWith3Parameters is
		/// non-null.
		/// </summary>
		public MultiExportOperationParameters(MultiExportServerMethodHandlerWith3Parameters exportMethod, string applicationName, string entityName, string associationName, string zipFileName)
		{
			this.exportServerMethodWith3Parameters = exportMethod;
			this.applicationName = applicationName;
			this.entityName = entityName;
			this.associationName = associationName;
			this.zipFileName = zipFileName;
			this.parameterCounter = 3;
		}
	}
}
