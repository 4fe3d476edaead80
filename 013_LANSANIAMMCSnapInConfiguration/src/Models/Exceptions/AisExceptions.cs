using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
	/// <summary>
	/// The naming conflict type.
	/// </summary>
	[Serializable]
	public enum NamingConflictType
	{
		/// <summary>
		/// None is last, so it is not the default value; an uninitialized field reads as
		/// NameAlreadyExists.
		/// </summary>
		NameAlreadyExists,
		NameInvalid,
		None,
		// The server enum's other names of the same values, which its ToString may give and
		// NamingConflictException parses by name.
		AlreadyExists = NameAlreadyExists,
		IdenticalName = NameAlreadyExists,
		InvalidName = NameInvalid,
		NotValid = NameInvalid
	}

	/// <summary>
	/// The name type.
	/// </summary>
	[Serializable]
	public enum NameType
	{
		DisplayName,
		Name,
		Undefined
	}

	/// <summary>
	/// The component type. If not sure set the value to Undefined.
	/// </summary>
	[Serializable]
	public enum ComponentType
	{
		/// <summary>
		/// Undefined comes first and is therefore the default value of an unset field.
		/// </summary>
		Undefined,
		Adapter,
		Identity,
		Entity,
		Association,
		Journal,
		Query,
		Reportlet,
		Service,
		Process,
		Transformation,
		CompositeReportlet,
		Report,
		Schedule,
		Correlation,
		CorrelationStore,
		SyncLog,
		SyncLogStore,
		Functoid,
		EventAgent,
		Unknown = Undefined
	}
}
