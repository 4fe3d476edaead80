namespace LANSANIA.MMC.Library.Glue.Deployment
{
	/// <summary>Marker of the snap-in's import and export providers.</summary>
	public interface IProvider
	{
	}
}
