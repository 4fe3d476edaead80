using System;
using System.Drawing;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{

	#region IStringResource interface

	/// <summary>
	/// Provides a string resource.
	/// </summary>
	internal interface IStringResource
	{
		/// <summary>
		/// Gets the string value of the resource.
		/// </summary>
		/// <param name="args">Arguments to be passed as message parameters</param>
		/// <returns>String resource</returns>
		string GetResource(params object[] args);

		/// <summary>
		/// Gets the string value of the resource.
		/// </summary>
		/// <returns>String resource</returns>
		string GetResource();
	}

	#endregion

	// IImageResource and IIconResource are declared public in Resources.cs; this internal copy of
	// the two stays out of the build (a second declaration would not compile).
#if false
	#region IImageResource interface

	/// <summary>
	/// Provides an image resource.
	/// </summary>
	internal interface IImageResource
	{
		/// <summary>
		/// Gets the image value of the resource.
		/// </summary>
		/// <returns>Image resource</returns>
		Image GetResource();
	}

	#endregion

	#region IIconResource interface

	/// <summary>
	/// Provides an icon resource.
	/// </summary>
	internal interface IIconResource
	{
		/// <summary>
		/// Gets the icon value of the resource.
		/// </summary>
		Icon GetResource();
	}

	#endregion
#endif

	#region IObjectResource interface

	/// <summary>
	/// Provides an object resource.
	/// </summary>
	internal interface IObjectResource
	{
		/// <summary>
		/// Gets the object value of the resource.
		/// </summary>
		object GetResource();
	}

	#endregion

}
