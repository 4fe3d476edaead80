namespace LANSANIA.MMC.SnapIn.Configuration.Controls
{
	#region event handling infrastructure

	/// <summary>
	/// Represents the method that will handle the following events:
	/// AfterItemAdded, AfterItemRemoved
	/// </summary>
	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

	/// <summary>
	/// Represents the method that will handle the following events:
	/// AfterEditingEnded
	/// </summary>
	public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

	#endregion
}
