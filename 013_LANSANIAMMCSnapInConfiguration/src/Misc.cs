using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Glue.Deployment;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration
{
    #region UIOperation enum

	/// <summary>
	/// List of UI operations that UI components can have.
	/// </summary>
	public enum UIOperation
	{
		/// <summary>
		/// Values are pinned explicitly so persisted or compared numbers stay stable if members are
		/// reordered.
		/// </summary>
		Delete = 0,
		Refresh = 1
	}

    #endregion

    #region IconList enum

	/// <summary>
	/// List of icon constants used my the snapin.
	/// </summary>
	/// <remarks>
	/// They are used as indecies for the icon collection
	/// in constructors of WinForms, MMC list view items, and image list indexers.
	/// </remarks>
	public enum Icons
	{
		/// <summary>
		/// Each value is a position in the snap-in image list, so a new icon must be appended with
		/// the next number and the image list extended in the same order; inserting or renumbering
		/// shifts every icon after it.
		/// </summary>
		Snapin = 0,
		AIS = 1,
		AIS_Disabled = 2,
		Collaboration = 3,
		Collaboration_Disabled = 4,
		Applications_Closed = 5,
		Applications_Open = 6,
		Application = 7,
		Application_Disabled = 8,
		Application_NotConfigured = 9,
		Application_Closed = 10,
		Correlation_Closed = 11,
		Correlation_Open = 12,
		Correlation_Disabled = 13,
		Correlation_NotConfigured = 14,
		CorrelationFolder = 15,
		Activities_Open = 16,
		Activities_Closed = 17,
		Activities_Disabled = 18,
		Dashboard_Open = 19,
		Dashboard_Closed = 20,
		Dashboard_Disabled = 21,
		Process_Open = 22,
		Process_Closed = 23,
		Process_Disabled = 24,
		Process_NotConfigured = 25,
		ProcessFolder = 26,
		Transformation_Open = 27,
		Transformation_Closed = 28,
		Transformation_Disabled = 29,
		Transformation_NotConfigured = 30,
		TransformationFolder = 31,
		Rules_Open = 32,
		Rules_Closed = 33,
		Rules_Disabled = 34,
		Schedules_Open = 35,
		Schedules_Closed = 36,
		Schedules_Manual = 37,
		Schedules_Enabled_Schedule = 38,
		Schedules_Disabled_Schedule = 39,
		Schedules_Disabled = 40,
		Schedules_NotConfigured = 41,
		History_Open = 42,
		History_Closed = 43,
		History_Disabled = 44,
		Events_Open = 45,
		Events_Closed = 46,
		Events_Disabled = 47,
		Identity_Open = 48,
		Identity_Closed = 49,
		Identity_Disabled = 50,
		Entity_Open = 51,
		Entity_Closed = 52,
		Entity_Disabled = 53,
		Entities_Open = 54,
		Entities_Closed = 55,
		Entities_Disabled = 56,
		EventAgent_Open = 57,
		EventAgent_Closed = 58,
		EventAgent_Disabled = 59,
		EventAgents_Open = 60,
		EventAgents_Closed = 61,
		EventAgents_Disabled = 62,
		Queries_Open = 63,
		Queries_Closed = 64,
		Queries_Disabled = 65,
		Queries_NotConfigured = 66,
		Reports_Open = 67,
		Reports_Closed = 68,
		Reports_Disabled = 69,
		Reports_NotConfigured = 70,
		ReportsFolder = 71,
		Services_Open = 72,
		Services_Closed = 73,
		Services_Disabled = 74,
		Services_NotConfigured = 75,
		Event_Error = 76,
		Event_Information = 77,
		Event_Warning = 78,
		/// <summary>
		/// Numbering continues without gaps from Event_Warning at 78; a gap would leave an index
		/// with no image behind it.
		/// </summary>
		Associations_Open = 79, 
		Associations_Closed = 80, 
		Associations_Disabled = 81, 
		Association_Open = 82, 
		Association_Closed = 83, 
		Association_Disabled = 84, 
        Journal_Open = 85, 
        Journal_Closed = 86, 
        Journal_Disabled = 87, 
        Journal_NotConfigured = 88, 
		Identities_Open = 89,
		Identities_Closed = 90,
		Identities_Disabled = 91,
		EntityIdentity_Open = 92,
		EntityIdentity_Closed = 93,
		EntityIdentity_Disabled = 94,
		AssociationIdentity_Open = 95,
		AssociationIdentity_Closed = 96,
		AssociationIdentity_Disabled = 97,
        /// <summary>
        /// The last entry, Method_NotConfigured at 105, means the image list needs at least 106
        /// images.
        /// </summary>
        PredefinedMethod_Open = 98,
        PredefinedMethod_Closed = 99,
        PredefinedMethod_Disabled = 100,
        PredefinedMethod_NotConfigured = 101,
        Method_Open = 102,
        Method_Closed = 103,
        Method_Disabled = 104,
        Method_NotConfigured = 105
	}

    #endregion

    #region other enums

	/// <summary>
	/// Visual protection level information about currently opened AIS Server object.
	/// </summary>
	public enum ProtectionType
	{
		/// <summary>
		/// Zero means no protection, so a default-initialized field reads as unprotected.
		/// </summary>
		None = 0,
		ApplicationUser = 1,
		AdminUser = 2
	}

	/// <summary>
	/// Supported column length for identifier list.
	/// </summary>
	public enum ColumnLength
	{
		/// <summary>
		/// Values are the column widths in pixels themselves, so a cast to int gives the width
		/// directly, for example Long becomes 150.
		/// </summary>
		Short = 100,
		Middle = 120,
		Long = 150,
		VeryLong = 200,
		Large = 250
	}

	/// <summary>
	/// Indicates the method used to define the correlation.
	/// </summary>
	public enum CorrelationDefinitionMethod
	{
		/// <summary>
		/// No explicit values, so the first member, FieldLevelMapping, is what an uninitialized
		/// field holds.
		/// </summary>
		FieldLevelMapping,
		CSharpCodeEditor
	}

	/// <summary>
	/// Indicates the input type used for correlation.
	/// </summary>
	public enum CorrelationInputType
	{
		ProvidedByAnAISComponent,
		EnterSourceCodeManually,
		ExpressionDriven = ProvidedByAnAISComponent
	}

	/// <summary>
	/// Indicates what type of identifier is being returned.
	/// </summary>
	public enum CorrelationManuallyIdentifierType
	{
		Number,
		Text,
		Identity,
		Integer = Number
	}

	/// <summary>
	/// Indicates the direction used for correlation.
	/// </summary>
	public enum CorrelationDirection
	{
		/// <summary>
		/// Member names are used as written; renaming changes any text produced by ToString or
		/// accepted by Enum.Parse.
		/// </summary>
		Bidrectional,
		UniDirectional
	}

	/// <summary>
	/// Indicates the type of identity provider provided by an adapter.
	/// </summary>
	public enum IdentityProviderType
	{
		Entity,
		Identity,
		Association
	}

	/// <summary>
	/// Indicates the <see cref="System.Type"/> of the adapter extension that should be loaded.
	/// </summary>
	public enum AdapterExtensionType
	{
		/// <summary>
		/// Values are implicit and follow declaration order, so inserting a member renumbers every
		/// later one.
		/// </summary>
		AssociationJournalNode,
		AssociationServiceNode,
		AssociationQueryNode,
		AssociationNode,
		EntityJournalNode,
		EntityQueryNode,
		EntityReportNode,
		EntityServiceNode,
		EntityNode,
		EventAgentNode,
		IdentityNode
	}

	#endregion
}
