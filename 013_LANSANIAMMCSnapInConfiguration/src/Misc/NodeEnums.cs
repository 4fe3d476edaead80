namespace LANSANIA.MMC.SnapIn.Configuration
{
	/// <summary>
	/// Icons of the server node: positions in the snap-in image list (see <see cref="Icons"/>).
	/// </summary>
	public enum AISImageList
	{
		OpenServer = Icons.AIS,
		ClosedServer = Icons.AIS_Disabled
	}

	/// <summary>
	/// Icons of a collaboration node: positions in the snap-in image list.
	/// </summary>
	public enum CollaborationIconType
	{
		Open = Icons.Collaboration,
		NotAvailable = Icons.Collaboration_Disabled
	}

	/// <summary>
	/// Icons of the transformation map folders: positions in the snap-in image list.
	/// </summary>
	public enum ImageListIndices
	{
		Transformation = Icons.TransformationFolder
	}

	/// <summary>
	/// Result-pane columns of a journal method, in the order of the journals node's headers.
	/// </summary>
	public enum ColumnType
	{
		DisplayName,
		Type,
		IntegrationElement,
		Adapter,
		Configured,
		Description
	}
}
