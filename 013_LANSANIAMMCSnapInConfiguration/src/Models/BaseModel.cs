using System;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// Base of every model of the snap-in: holds the snap-in's log manager. An operation that
	/// conflicts with open windows is refused and the conflict compensated (see BaseCollectionModel).
	/// </summary>
	public class BaseModel
	{
		private LogManager logManager;

		public BaseModel(LogManager logManager)
		{
			this.logManager = logManager;
		}

		public LogManager LogManager
		{
			get { return logManager; }
		}

		/// <summary>
		/// True while something open (a wizard, a sheet) forbids the operation.
		/// </summary>
		protected virtual bool HasConflictWithOperation
		{
			get { return false; }
		}

		/// <summary>
		/// Resolves or shows the conflict reported by HasConflictWithOperation.
		/// </summary>
		protected virtual void CompensationOperation()
		{
		}
	}
}
