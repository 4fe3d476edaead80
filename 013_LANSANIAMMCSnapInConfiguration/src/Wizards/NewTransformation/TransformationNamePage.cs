namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
	/// <summary>
	/// Name and description of the new transformation map ("TransformationName", "Description").
	/// </summary>
	public class TransformationNamePage : NamePage
	{
		public TransformationNamePage() : base("TransformationName")
		{
		}
	}
}
