/*
 * Saves each image of an ImageList to its own file, and the shorter overloads default the prefix
 * to empty and the folder to C:\.
 */
namespace LANSANIA.Transformation.UI.Helper
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Helper methods for exporting image lists.
	/// </summary>
	internal static class Tools
	{
		internal static void ExportImageList(ImageList imageList, string prefix, string path)
		{
			for (int i = 0; i < imageList.Images.Count; i++) 
			{ 
				// Parts are joined without a separator, so path needs a trailing backslash; prefix
				// "icon" at C:\ gives C:\icon_0.bmp.
				string completedPath = path + prefix + "_" + i.ToString() + ".bmp" ;
				// An exception from one save is caught, so the remaining images are still written.
				try
				{
				    imageList.Images[i].Save(completedPath); 
				}
				catch (Exception)
				{
				}
				
			} 

		}

		internal static void ExportImageList(ImageList imageList, string prefix)
		{
			Tools.ExportImageList(imageList, prefix, @"C:\");
		}

		internal static void ExportImageList(ImageList imageList)
		{
			Tools.ExportImageList(imageList,"");
		}
	}
}
