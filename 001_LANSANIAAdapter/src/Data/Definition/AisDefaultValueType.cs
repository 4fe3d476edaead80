namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// How a property gets its starting value: None uses the default value, Instance creates a
	/// fresh value (an empty document or collection for complex kinds). The other names are
	/// aliases, placed so that ToString (a binary search on Mono) still gives None and Instance.
	/// </summary>
	[Serializable()]
	public enum AisDefaultValueType
	{
		NoDefaultValue = None,
		None = 0,
		Unassigned = None,
		Instance = 1,
		CreateInstance = Instance,
		CreateEmptyCollection = Instance,
		AlwaysEmptyList = Instance
	}
}
