/*
 * Checks that the branding accessors, set up by BrandingAccessorFactory.Initialize, return the
 * strings, icons, images and colors they stand for.
 */
using System.Drawing;
using LANSANIA.Branding;
using Xunit;

public class BrandingTests
{
	[Fact]
	public void AccessorsReturnTheBrandingResources()
	{
		BrandingAccessorFactory.Initialize();
		// The format arguments appear in the text, here the program name "mmc.exe".
		Assert.Contains("mmc.exe", BrandingResource_Systray_SystrayStarter_ErrorStartingMMC.GetString("mmc.exe", "denied"));
		Assert.False(string.IsNullOrEmpty(BrandingResource_MMC_AIS_Application_Name.GetString()));
		Assert.Equal(32, BrandingResource_Icon_App_Medium.GetIcon().Width);
		Assert.NotNull(BrandingResource_FormView_Arrows.GetImage());
		Assert.Equal(Color.White.ToArgb(), BrandingResource_ForeColor.GetColor().ToArgb());
	}

	[Fact]
	public void ResourceFactoryReturnsTextResourcesAsObjects()
	{
		// ResourceFactory is reached by reflection; GetResourceAsObject is invoked with a null
		// target, and a text resource comes back as a string.
		System.Type factory = typeof(BrandingAccessorFactory).Assembly.GetType("LANSANIA.Branding.ResourceFactory");
		object text = factory.GetMethod("GetResourceAsObject").Invoke(null, new object[] { "MMC.RootForm.Title" });
		Assert.False(string.IsNullOrEmpty(text as string));
	}
}
