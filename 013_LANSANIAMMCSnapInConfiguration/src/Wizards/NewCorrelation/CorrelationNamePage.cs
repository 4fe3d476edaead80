namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
	/// <summary>
	/// Name and description of the new correlation. The name entered is the display name; the
	/// CompletePage creates the correlation under it as "CorrelationName".
	/// </summary>
	public class CorrelationNamePage : NamePage
	{
		public CorrelationNamePage() : base("CorrelationDisplayName")
		{
		}

		public override string OnWizardNext()
		{
			string next = base.OnWizardNext();
			Settings["CorrelationName"] = Settings["CorrelationDisplayName"];
			return next;
		}
	}
}
