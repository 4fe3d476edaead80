namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
	/// <summary>
	/// Name and description of the new collaboration ("CollaborationName", "Description").
	/// </summary>
	public class CollaborationNamePage : NamePage
	{
		public CollaborationNamePage() : base("CollaborationName")
		{
		}
	}
}
