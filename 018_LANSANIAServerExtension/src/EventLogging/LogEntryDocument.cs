namespace LANSANIA.Server.Extension.EventLogging
{
	using System;
	using LANSANIA.Adapter;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
    using LANSANIA.Adapter.Data.Definition;

	/// <summary>
	/// Documents
	/// </summary>
	#region LogEntryDocument
	[Serializable, AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	public class LogEntryDocument : AisDocument
	{
		#region Properties
		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString Category
		{
			// Each property reads and writes a named field of the base document, so the field name
			// string must match the name the document definition and resource file use.
			get { return ((AisString)this["Category"]); }
			set { this["Category"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString ProcessId
		{
			get { return ((AisString)this["ProcessId"]); }
			set { this["ProcessId"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString MachineName
		{
			get { return ((AisString)this["MachineName"]); }
			set { this["MachineName"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString ErrorMessage
		{
			get { return ((AisString)this["ErrorMessage"]); }
			set { this["ErrorMessage"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString ErrorStackTrace
		{
			get { return ((AisString)this["ErrorStackTrace"]); }
			set { this["ErrorStackTrace"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString UserName
		{
			get { return ((AisString)this["UserName"]); }
			set { this["UserName"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisDateTime CreationDate
		{
			// The getter casts the field to AisDateTime; the setter assigns to the field's Value
			// rather than replacing the field itself.
			get { return ((AisDateTime)this["CreationDate"]); }
			set { this["CreationDate"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString Message
		{
			get { return ((AisString)this["Message"]); }
			set { this["Message"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		public AisString LogEntryTypeName
		{
			get { return ((AisString)this["LogEntryTypeName"]); }
			set { this["LogEntryTypeName"].Value = value; }
		}

		/// <summary>
		/// Gets or sets Documents.LogEntryDocument.
		/// </summary>
		/// <value>
		/// Documents.LogEntryDocument.
		/// </value>
		[AisProperty(AisDefaultValueType.CreateEmptyCollection)]
		public LogEntryAttributeDocumentCollection Attributes
		{
			// The getter returns the stored value cast to the collection type, unlike the other
			// properties which cast the field itself, so a field with no value set gives null
			// here.
			get { return ((LogEntryAttributeDocumentCollection)this["Attributes"].Value); }
			set { this["Attributes"].Value = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance of type LogEntryDocument.
		/// </summary>
		public LogEntryDocument()
		{
		}
		#endregion
	}
	#endregion
}
