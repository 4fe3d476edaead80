/*
 * Persistent document with no fields of its own; Clone only returns the base copy cast to
 * SyncLogStoreInfo.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class SyncLogStoreInfo : DocumentBase
	{
		#region Persistent methods

		public SyncLogStoreInfo Clone()
		{
			return (SyncLogStoreInfo)base.Clone();
		}

		#endregion
	}
}
