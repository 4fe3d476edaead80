/*
 * Packages one export call: a delegate of one of four shapes plus the arguments it needs. Each
 * constructor stores a single delegate, copies its arguments and sets ParameterCounter to 0, 1, 2
 * or 3, so the other three delegate fields stay null. A caller can use the counter to pick the one
 * delegate property that is set and pass it the scoping names, then Name and ZipFileName. Only
 * Name can change after construction.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models.Providers
{
	public class ExportOperationParameters:BaseOperationParameters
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


		/// <summary>
		/// The only settable property, so the export name can be changed after the object is built;
		/// the other values are fixed by the constructor.
		/// </summary>
		private string name;
		public string Name
		{
			get
			{ 
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}


		#region delegates

		/// <summary>
		/// Used with ParameterCounter 1: the application name comes first, then Name and the zip
		/// file name.
		/// </summary>
		public delegate void ExportServerMethodHandlerWith1Parameter(string applicationName, string Name, string fileName);
		private ExportServerMethodHandlerWith1Parameter exportServerMethodWith1Parameter;
		public ExportServerMethodHandlerWith1Parameter ExportServerMethodWith1Parameter
		{
			get
			{
				return this.exportServerMethodWith1Parameter;
			}
		}


		public delegate void ExportServerMethodHandlerWith2Parameters(string applicationName, string entityName, string Name, string fileName);
		private ExportServerMethodHandlerWith2Parameters exportServerMethodWith2Parameters;
		public ExportServerMethodHandlerWith2Parameters ExportServerMethodWith2Parameters
		{
			get
			{ 
				return this.exportServerMethodWith2Parameters;
			}
		}


		public delegate void ExportServerMethodHandlerWith3Parameters(string applicationName, string entityName, string associationName, string Name, string fileName);
		private ExportServerMethodHandlerWith3Parameters exportServerMethodWith3Parameters;
		public ExportServerMethodHandlerWith3Parameters ExportServerMethodWith3Parameters
		{
			get
			{ 
				return this.exportServerMethodWith3Parameters;
			}
		}


		/// <summary>
		/// Despite its name, this handler still takes Name and the file name; "without parameters"
		/// means no application, entity or association name, which matches ParameterCounter 0.
		/// </summary>
		public delegate void ExportServerMethodHandlerWithoutParameters(string Name, string fileName);
		private ExportServerMethodHandlerWithoutParameters exportServerMethodWithoutParameters;
		public ExportServerMethodHandlerWithoutParameters ExportServerMethodWithoutParameters
		{
			get
			{ 
				return this.exportServerMethodWithoutParameters;
			}
		}

		#endregion

		/// <summary>
		/// Every constructor overwrites -1, so a built object always holds 0 to 3. The value counts
		/// the leading scoping names (application, entity, association) that were supplied and says
		/// which delegate property is set.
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
		/// Counter 0: ApplicationName, EntityName and AssociationName stay null.
		/// </summary>
		public ExportOperationParameters(ExportServerMethodHandlerWithoutParameters exportMethod, string name, string zipFileName)
		{
			this.exportServerMethodWithoutParameters = exportMethod;
			this.name = name;
			this.zipFileName = zipFileName;
			this.parameterCounter = 0;
		}
		


     	public ExportOperationParameters(ExportServerMethodHandlerWith1Parameter exportMethod, string applicationName, string name, string zipFileName)
		{
			this.exportServerMethodWith1Parameter = exportMethod;
			this.applicationName = applicationName;
			this.name = name;
			this.zipFileName = zipFileName;
			this.parameterCounter = 1;
		}

		
		public ExportOperationParameters(ExportServerMethodHandlerWith2Parameters exportMethod, string applicationName, string entityName, string name, string zipFileName)
		{
			this.exportServerMethodWith2Parameters = exportMethod;
			this.applicationName = applicationName;
			this.entityName = entityName;
			this.name = name;
			this.zipFileName = zipFileName;
			this.parameterCounter = 2;
		}
		
		
		/// <summary>
		/// Counter 3 example: invoke ExportServerMethodWith3Parameters(ApplicationName, EntityName,
		/// AssociationName, Name, ZipFileName); all three shorter delegates are null here.
		/// </summary>
		public ExportOperationParameters(ExportServerMethodHandlerWith3Parameters exportMethod, string applicationName, string entityName, string associationName, string name, string zipFileName)
		{
			this.exportServerMethodWith3Parameters = exportMethod;
			this.applicationName = applicationName;
			this.entityName = entityName;
			this.associationName = associationName;
			this.name = name;
			this.zipFileName = zipFileName;
			this.parameterCounter = 3;
		}

	}
}
