/*
 * Lists the states of an execution process; Unknown is member 0, so a default or unset value reads
 * as Unknown.
 */
using System;

namespace LANSANIA.Web.WebService.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/products/AIS/v2.0")]
    [System.SerializableAttribute()]
    public enum ExecutionProcessState
    {
        Unknown,
        Queued,
        Running,
        Paused,
        Aborted,
        FinishedSuccessfully,
        FinishedWithError
    }
}
