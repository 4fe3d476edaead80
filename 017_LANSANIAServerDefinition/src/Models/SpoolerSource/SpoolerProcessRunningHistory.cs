using System;
using System.Collections;


namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
	/// <summary>
	/// Historisation of running Spooler Processes. Entries expire a fixed number of seconds after they were added.
	/// </summary>
	[Serializable]
	public class SpoolerProcessRunningHistory
	{
		private Hashtable			hashTable;
		/// <summary>
		/// Lifetime in seconds; an entry added at 10:00:00 UTC expires at 10:01:00 UTC.
		/// </summary>
		private int				EXPIRETIMESECONDS =60;

		public SpoolerProcessRunningHistory()
		{
			hashTable = new Hashtable();
		}

		/// <summary>
		/// Returns null for an unknown id, but expiry is only applied on Add, so an expired entry
		/// may still be returned here.
		/// </summary>
		public SpoolerProcessRunningInfo Get(SpoolerProcessIdInfo processId)
		{
			SpoolerProcessRunningInfo info = (SpoolerProcessRunningInfo)hashTable[processId];
			return info;
		}

		/// <summary>
		/// Checks weather a process exists or not
		/// </summary>
		/// <param name="processId">Generated id of process executed</param>
		/// <returns>true if process exists, otherwise false</returns>
		public bool Exists(SpoolerProcessIdInfo processId)
		{
			bool exists = hashTable.ContainsKey(processId);
			return exists;
		}

		public void Add(SpoolerProcessRunningInfo processRunning)
		{
			// Pruning first lets a re-added process id succeed once its older entry has expired.
			RemoveExpiredItems();
			processRunning.SetExpireDateTime(CalculateExpireDate());
			hashTable.Add(processRunning.ProcessId, processRunning);
		}


		private void Remove(SpoolerProcessIdInfo processId)
		{
			hashTable.Remove(processId);
		}

		private DateTime CalculateExpireDate()
		{
			return DateTime.UtcNow.AddSeconds(EXPIRETIMESECONDS);
		}

		private void RemoveExpiredItems()
		{
			DateTime now = DateTime.UtcNow;


			// Ids are gathered first because removing from a Hashtable while enumerating it
			// throws.
			ArrayList removeProcessIds = new ArrayList();

			foreach (SpoolerProcessRunningInfo spi in hashTable.Values)
			{
				if (spi.ExpireDateTime < now)
				{
					removeProcessIds.Add(spi.ProcessId);
				}
			}

			foreach (SpoolerProcessIdInfo id in removeProcessIds)
			{
				hashTable.Remove(id);
			}
		}


	}
}
