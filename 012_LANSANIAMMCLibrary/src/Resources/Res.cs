using LANSANIA.Diagnostics.Logging;
using System.Resources;

namespace LANSANIA.MMC.Library.Resources
{
	/// <summary>
	/// Stellt alle übergreifenden Resourcen für Visuelle Komponenten zur Verfügung.
	/// </summary>
	public class Res
	{
		/// <summary>
		/// Erstellt eine neue Instanz von <see cref="T:Res"/>.
		/// </summary>
		private Res()
		{
		}
		
		/// <summary>
		/// Gibt den <see cref="LogManager"/> zurück und definiert ihn.
		/// </summary>
		/// <value>
		/// Der <see cref="LogManager"/>.
		/// </value>
		public static LogManager LogManager
		{
			set
			{
				logManager = value;
			}

			get
			{
				return logManager;
			}
		}

		/// <summary>
		/// Static, so one LogManager is shared by every caller in the process; it stays null until
		/// assigned.
		/// </summary>
		private static LogManager logManager;
	}
}
