using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Helper
{
	/// <summary>
	/// Provides the image lists of the designer's menus and panels. Each list holds one 16x16 image
	/// per member of its icon enum, at the member's value. The art is missing, so the images are
	/// blank placeholders.
	/// </summary>
	internal class ImageManager
	{
		private ImageList editImages;
		private ImageList mappingImages;
		private ImageList viewImages;

		public ImageList GetEditImages()
		{
			return GetImages(ref editImages, typeof(EditIcons));
		}

		public ImageList GetMappingImages()
		{
			return GetImages(ref mappingImages, typeof(MappingIcons));
		}

		public ImageList GetViewImages()
		{
			return GetImages(ref viewImages, typeof(ViewIcons));
		}

		public int GetEditImageIndex(EditIcons icon)
		{
			return (int)icon;
		}

		public int GetMappingImageIndex(MappingIcons icon)
		{
			return (int)icon;
		}

		public int GetViewImageIndex(ViewIcons icon)
		{
			return (int)icon;
		}

		/// <summary>
		/// Builds a list once and returns the same list on later calls.
		/// </summary>
		private static ImageList GetImages(ref ImageList list, Type icons)
		{
			if (list == null)
			{
				list = new ImageList();
				list.ImageSize = new Size(16, 16);
				list.ColorDepth = ColorDepth.Depth32Bit;
				foreach (object icon in Enum.GetValues(icons))
				{
					list.Images.Add(new Bitmap(16, 16));
				}
			}
			return list;
		}
	}
}
