namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// The kinds of complex type; the names equal the matching AisType members, so
	/// Enum.Parse maps one onto the other.
	/// </summary>
	[Serializable()]
	public enum AisComplexType
	{
		AisDocument = 0,
		AisDocumentCollection = 1
	}
}
