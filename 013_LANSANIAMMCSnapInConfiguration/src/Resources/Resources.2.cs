/*
 * Wraps named bitmap and icon resources in small stateless classes so callers can fetch each one
 * either through a static method or through the IImageResource and IIconResource interfaces. Every
 * class holds one resource key and passes it unchanged to ImageResourceFormatter, which does the
 * lookup. The image classes return System.Drawing.Image, and the two ReportsFolder classes return
 * System.Drawing.Icon. Each key is the class name without its Resource_ prefix, so adding a
 * resource means copying a class and changing both key strings.
 */
using System.Drawing;
using System.Resources;
using LANSANIA.Branding;
namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	/// <summary>
	/// The Large and Medium variants in this group differ only in the key suffix. No size argument
	/// is passed, so the size is chosen by the key name alone.
	/// </summary>
	internal class Resource_Image_Journal_Medium : IImageResource
	{
		/// <summary>
		/// This static entry point is for call sites that name the concrete type and have no
		/// instance.
		/// </summary>
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Journal_Medium");
		}
		/// <summary>
		/// This implements the interface for code that holds only an IImageResource. It repeats the
		/// key literal instead of calling GetImage, so a renamed key must be changed here and in
		/// GetImage, or the two paths will return different resources.
		/// </summary>
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Journal_Medium");
		}
	}
	internal class Resource_Image_Method_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Method_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Method_Medium");
		}
	}
	/// <summary>
	/// For example, this class passes "Image_PredefinedMethod_Large", and its Medium sibling below
	/// passes the same key ending in _Medium.
	/// </summary>
	internal class Resource_Image_PredefinedMethod_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			// This literal must match the one in GetResource below.
			return ImageResourceFormatter.GetImage("Image_PredefinedMethod_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_PredefinedMethod_Large");
		}
	}
	internal class Resource_Image_PredefinedMethod_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_PredefinedMethod_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_PredefinedMethod_Medium");
		}
	}
	internal class Resource_Image_Process_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Process_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Process_Large");
		}
	}
	/// <summary>
	/// This follows the same pattern as the classes above: a static and an instance method, each
	/// with its own copy of the key.
	/// </summary>
	internal class Resource_Image_Process_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Process_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Process_Medium");
		}
	}
	internal class Resource_Image_Query_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Query_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Query_Large");
		}
	}
	internal class Resource_Image_Query_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Query_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Query_Medium");
		}
	}
	internal class Resource_Image_Report_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Report_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Report_Large");
		}
	}
	internal class Resource_Image_Report_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Report_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Report_Medium");
		}
	}
	/// <summary>
	/// The Schedule pair continues the image pattern unchanged, with only the key literal
	/// differing.
	/// </summary>
	internal class Resource_Image_Schedule_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Schedule_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Schedule_Large");
		}
	}
	internal class Resource_Image_Schedule_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Schedule_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Schedule_Medium");
		}
	}
	internal class Resource_Image_Service_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Service_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Service_Large");
		}
	}
	internal class Resource_Image_Service_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Service_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Service_Medium");
		}
	}
	/// <summary>
	/// This is the last image wrapper before the icon classes.
	/// </summary>
	internal class Resource_Image_Transformation_Large : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Transformation_Large");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Transformation_Large");
		}
	}
	/// <summary>
	/// This is the Medium counterpart of the Transformation image above.
	/// </summary>
	internal class Resource_Image_Transformation_Medium : IImageResource
	{
		public static System.Drawing.Image GetImage()
		{
			return ImageResourceFormatter.GetImage("Image_Transformation_Medium");
		}
		public System.Drawing.Image GetResource()
		{
			return ImageResourceFormatter.GetImage("Image_Transformation_Medium");
		}
	}
	/// <summary>
	/// The icon wrappers implement IIconResource and name their static method GetIcon rather than
	/// GetImage, so code that switches a resource from image to icon must change both the method
	/// name and the return type.
	/// </summary>
	internal class Resource_ReportsFolder_Medium : IIconResource
	{
		public static System.Drawing.Icon GetIcon()
		{
			// This icon key has no Image_ prefix, unlike the image keys above. It still follows
			// the class-name-minus-Resource_ rule.
			return ImageResourceFormatter.GetIcon("ReportsFolder_Medium");
		}
		public System.Drawing.Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("ReportsFolder_Medium");
		}
	}
	/// <summary>
	/// This is the Small counterpart of the icon above, with the same structure and only the key
	/// suffix changed.
	/// </summary>
	internal class Resource_ReportsFolder_Small : IIconResource
	{
		public static System.Drawing.Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("ReportsFolder_Small");
		}
		public System.Drawing.Icon GetResource()
		{
			// This literal must stay identical to the one in GetIcon above.
			return ImageResourceFormatter.GetIcon("ReportsFolder_Small");
		}
	}
}
