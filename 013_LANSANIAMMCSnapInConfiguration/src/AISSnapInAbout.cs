/*
 * Provides the About information for the AIS snap-in. The attribute links this class to AISSnapIn,
 * and the constructor, after the base constructor, fills in the description and four images from
 * branding resources.
 */
using System;
using System.Text;

using LANSANIA.MMC.Library;
using LANSANIA.Branding;

namespace LANSANIA.MMC.SnapIn.Configuration
{
    [AboutSnapInAttribute(typeof(AISSnapIn))]
    [System.Runtime.InteropServices.Guid("D5D3FA1A-BAD3-4337-9E83-6D8E5D06983C")]
    public class AISSnapInAbout : SnapInAbout
    {
        public AISSnapInAbout()
            : base()
        {
            this.Description = BrandingResource_MMC_SnapIn_About_Description.GetString();
            this.MainIcon = new SimpleIcon(Icons.Snapin, BrandingResource_Icon_AIS_Medium.GetIcon());
            this.LargeImage = new SimpleIcon(Icons.Snapin, BrandingResource_Icon_AIS_Medium.GetIcon());
            // The small open and closed images share one small icon, so the node looks the same
            // whether it is expanded or collapsed.
            this.SmallOpenImage = new SimpleIcon(Icons.Snapin, BrandingResource_Icon_AIS_Small.GetIcon());
            this.SmallClosedImage = new SimpleIcon(Icons.Snapin, BrandingResource_Icon_AIS_Small.GetIcon());
        }
    }
}
