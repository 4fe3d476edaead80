/*
 * Class-only attribute that fills the inherited snap-in name and provider from resource strings
 * and the version from the executing assembly, and marks the snap-in stand-alone.
 */
using System;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using System.Reflection;
using LANSANIA.Branding;

namespace LANSANIA.MMC.SnapIn.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public class AISSnapInAttribute : SnapInAttribute
	{
		public AISSnapInAttribute()
		{

			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			this.name = BrandingResource_MMC_Snapin_About_Name.GetString();
			this.provider = Resource_Snapin_About_Provider.GetString();
			this.version = version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString();
			this.standAlone = true;
		}	
	}
}
