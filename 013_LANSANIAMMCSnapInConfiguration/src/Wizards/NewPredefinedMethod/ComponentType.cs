using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
	/// <summary>
	/// The component types to which the predefined method applies.
	/// </summary>
	public enum ComponentType
	{
		// The method applies to journals.
		Journals,
		// The method applies to queries.
		Queries,

		// The method applies to an unknown component type.
		Unknown
	}
}
