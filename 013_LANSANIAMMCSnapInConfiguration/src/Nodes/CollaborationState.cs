namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	#region CollaborationState enum

	/// <summary>
	/// The collaboration state.
	/// </summary>
	internal enum CollaborationState
	{
		/// <summary>
		/// Disabled is first and so is the default of an unset field.
		/// </summary>
		Disabled,
		NotConfigured,
		NotAvailable,
		Expired,
		Running
	}

	#endregion
}
