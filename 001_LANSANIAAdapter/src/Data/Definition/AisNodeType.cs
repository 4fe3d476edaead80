namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// The kind of a node in a data tree. The two complex kinds print as the AisType names.
	/// </summary>
	[Serializable()]
	public enum AisNodeType
	{
		AisDocument = 0,
		AisDocumentCollection = 1,
		AisProperty = 2,
		Property = AisProperty,
		Unknown = 3
	}
}
