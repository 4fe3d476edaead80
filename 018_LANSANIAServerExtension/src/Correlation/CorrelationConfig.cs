/*
 * Holds serializable settings: a correlation store name, a whitespace-trim flag, an array of
 * functoid execution infos, a custom-code flag with its code text, a transformation GUID string
 * and a code language number. The XmlInclude attributes let XmlSerializer handle the functoid info
 * types held in the array.
 */
using System;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Server.Extension;
using LANSANIA.Adapter;
using LANSANIA.Adapter.Data;
using System.Xml.Serialization;
using System.Runtime;

namespace LANSANIA.Server.Extension.Correlation
{
	[XmlInclude(typeof(FunctoidExecutionParameterInfo))]
	[XmlInclude(typeof(FunctoidExecutionInfo))]
	[Serializable()]
	/// <summary>
	/// Is used by the correlation descriptor.
	/// </summary>
	public class CorrelationConfig
	{
		#region Constructor

        /// <summary>
        /// Gives the store name an empty string and the functoid array zero length, so readers get
        /// non-null values; other strings stay null and the flags stay false.
        /// </summary>
        public CorrelationConfig ()
		{
			this.correlationStoreName = string.Empty;
			this.functoidExecutionInfos = new FunctoidExecutionInfo[0];
		}

		#endregion

		#region Member variables

		private string correlationStoreName;
		private bool trimWhitespace;
        private FunctoidExecutionInfo[] functoidExecutionInfos;
		private bool isCustomizedCode;
		private string customCode;
		private string transformationGuid;
		/// <summary>
		/// Starts at 1 rather than the int default of 0.
		/// </summary>
		private int codeLanguage = 1;

		#endregion

		#region Public properties

		/// <summary>
		/// The setter stores whatever it gets, null included, replacing the empty default array.
		/// </summary>
		public FunctoidExecutionInfo[] FunctoidExecutionInfos 
		{
			get { return functoidExecutionInfos; }
			set { functoidExecutionInfos = value; }
		}

		public bool TrimWhiteSpace 
		{
			get { return trimWhitespace; }
			set { trimWhitespace = value; }
		}

		public bool IsCustomizedCode
		{
			get { return isCustomizedCode; }
			set { isCustomizedCode = value; }
		}

		public string CustomCode
		{
			get { return customCode; }
			set { customCode = value; }
		}

		public string TransformationGuid
		{
			get { return transformationGuid; }
			set { transformationGuid = value; }
		}

		public string CorrelationStoreName
		{
			get { return correlationStoreName; }
			set { correlationStoreName = value; }
		}

		public int CodeLanguage
		{
			get {return codeLanguage;}
			set {codeLanguage = value;}
		}

		#endregion
	}
}
