using System;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	/// <summary>
	/// Implemented by the serializers, which report their progress while reading or writing a
	/// section of the transformation xml.
	/// </summary>
	internal interface IStatusProvider
	{
		event StatusEventHandler StatusUpdated;
		event EventHandler Finished;
	}

	/// <summary>
	/// A progress report: a message and the position reached out of a total.
	/// </summary>
	internal class StatusEventArgs : EventArgs
	{
		private string message;
		private int total;
		private int current;

		public StatusEventArgs(string message, int total, int current)
		{
			this.message = message;
			this.total = total;
			this.current = current;
		}

		public string Message
		{
			get { return message; }
		}

		public int Total
		{
			get { return total; }
		}

		public int Current
		{
			get { return current; }
		}
	}

	internal delegate void StatusEventHandler(object sender, StatusEventArgs e);
}
