namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;

	#endregion

	/// <summary>
	/// Reads the texts of the Resource_* classes that name it from the embedded Strings.resx.
	/// </summary>
	internal class ResourceFormatter
	{
		private static ResourceManager instance;

		private static ResourceManager Instance
		{
			get
			{
				lock (typeof(ResourceFormatter))
				{
					if (instance == null)
					{
						instance = new ResourceManager("LANSANIA.MMC.SnapIn.Configuration.Resources.Strings", Assembly.GetExecutingAssembly());
					}
				}
				return instance;
			}
		}

		public static string GetString(string resourceId)
		{
			return Instance.GetString(resourceId);
		}

		public static string GetString(string resourceId, params object[] objects)
		{
			return String.Format(Instance.GetString(resourceId), objects);
		}
	}

	/// <summary>
	/// Reads the texts of the Resource_* classes that name it from the embedded FormattedStrings.resx.
	/// </summary>
	internal class FormattedResourceManager
	{
		private static ResourceManager instance;

		private static ResourceManager Instance
		{
			get
			{
				lock (typeof(FormattedResourceManager))
				{
					if (instance == null)
					{
						instance = new ResourceManager("LANSANIA.MMC.SnapIn.Configuration.Resources.FormattedStrings", Assembly.GetExecutingAssembly());
					}
				}
				return instance;
			}
		}

		public static string GetString(string resourceId)
		{
			return Instance.GetString(resourceId);
		}

		public static string GetString(string resourceId, params object[] objects)
		{
			return String.Format(Instance.GetString(resourceId), objects);
		}
	}

	/// <summary>
	/// Reads the titles and lines of the wizards' welcome pages from the embedded WelcomePage.resx.
	/// </summary>
	internal class WelcomePageResourceFormatter
	{
		private static ResourceManager instance;

		private static ResourceManager Instance
		{
			get
			{
				lock (typeof(WelcomePageResourceFormatter))
				{
					if (instance == null)
					{
						instance = new ResourceManager("LANSANIA.MMC.SnapIn.Configuration.Resources.WelcomePage", Assembly.GetExecutingAssembly());
					}
				}
				return instance;
			}
		}

		public static string GetString(string resourceId)
		{
			return Instance.GetString(resourceId);
		}

		public static string GetString(string resourceId, params object[] objects)
		{
			return String.Format(Instance.GetString(resourceId), objects);
		}
	}

	/// <summary>
	/// Reads the icons and images of the Resource_Icon_* and Resource_Image_* classes from the
	/// embedded Images.resx.
	/// </summary>
	internal class ImageResourceFormatter
	{
		private static ResourceManager instance;

		private static ResourceManager Instance
		{
			get
			{
				lock (typeof(ImageResourceFormatter))
				{
					if (instance == null)
					{
						instance = new ResourceManager("LANSANIA.MMC.SnapIn.Configuration.Resources.Images", Assembly.GetExecutingAssembly());
					}
				}
				return instance;
			}
		}

		public static Image GetImage(string resourceId)
		{
			return Instance.GetObject(resourceId) as Image;
		}

		public static Icon GetIcon(string resourceId)
		{
			return Instance.GetObject(resourceId) as Icon;
		}
	}
}
