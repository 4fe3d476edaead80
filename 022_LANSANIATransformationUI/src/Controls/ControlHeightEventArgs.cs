using System;

namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Carries the new height of a control that changed its height.
	/// </summary>
	internal class ControlHeightEventArgs : EventArgs
	{
		private int height;

		public ControlHeightEventArgs(int height)
		{
			this.height = height;
		}

		public int Height
		{
			get { return height; }
		}
	}
}
