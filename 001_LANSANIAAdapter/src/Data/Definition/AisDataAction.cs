namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	/// <summary>
	/// The change reported by the data and definition change events.
	/// </summary>
	[Serializable()]
	public enum AisDataAction
	{
		Nothing,
		Add,
		Update,
		Delete,
		AddUpdate
	}
}
