using System;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// Marks the snap-in class (a SnapinBase) and names it to the console: a snap-in assembly's
	/// class carrying an attribute derived from this one is the one the console creates.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SnapInAttribute : Attribute
	{
		protected string name = "";
		protected string provider = "";
		protected string version = "";
		protected bool standAlone = true;

		public string Name { get { return name; } }
		public string Provider { get { return provider; } }
		public string Version { get { return version; } }
		public bool StandAlone { get { return standAlone; } }
	}

	/// <summary>Marks the SnapInAbout class that describes the given snap-in class.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AboutSnapInAttribute : Attribute
	{
		private Type snapinType;

		public AboutSnapInAttribute(Type snapinType)
		{
			this.snapinType = snapinType;
		}

		public Type SnapinType { get { return snapinType; } }
	}

	/// <summary>The snap-in's about information, shown by the console's About box.</summary>
	public class SnapInAbout
	{
		private string description = "";
		private SimpleIcon mainIcon;
		private SimpleIcon largeImage;
		private SimpleIcon smallOpenImage;
		private SimpleIcon smallClosedImage;

		public string Description { get { return description; } set { description = value; } }
		public SimpleIcon MainIcon { get { return mainIcon; } set { mainIcon = value; } }
		public SimpleIcon LargeImage { get { return largeImage; } set { largeImage = value; } }
		public SimpleIcon SmallOpenImage { get { return smallOpenImage; } set { smallOpenImage = value; } }
		public SimpleIcon SmallClosedImage { get { return smallClosedImage; } set { smallClosedImage = value; } }
	}
}
