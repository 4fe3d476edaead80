/*
 * Serializable settings object holding a single store name.
 */
using System;

namespace LANSANIA.Server.Extension.SyncLog
{
    /// <summary>
    /// 排程紀錄檔成本追蹤的訊息來源設定值
    /// </summary>
    [Serializable]
    public class SyncLogConfig
    {
       string syncLogStoreName;

       public SyncLogConfig()
       {
          // Starts as an empty string so readers of SyncLogStoreName get no null before it is set.
          syncLogStoreName = string.Empty;
       }

       /// <summary>
       /// 設定訊息來源名稱
       /// </summary>
       public string SyncLogStoreName
       {
          get { return syncLogStoreName; }
          set { syncLogStoreName = value; }
       }
    }
}
