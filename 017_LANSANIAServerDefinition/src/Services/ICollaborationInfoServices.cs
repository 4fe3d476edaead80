/*
 * Contract for the one collaboration, which no call names. It reloads, unloads and fetches its
 * definition, instance and context, updates the context from name/value pairs and reads log
 * entries.
 */
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Logging;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Services
{
  public interface ICollaborationInfoServices : LANSANIA.Server.Definition.Services.Common.IInfoServices
  {

    CollaborationContext UpdateCollaborationContext( NameValueCollection updatedValues );
    CollaborationInfo ReloadCollaborationInfo();
    CollaborationInfo UnloadCollaborationInfo();
    CollaborationInfo GetCollaborationInfo();
    CollaborationBase GetCollaborationInstance();
    CollaborationContext GetCollaborationContext();
    /// <summary>
    /// Because of params, callers may pass no conditions, which arrive as an empty array.
    /// </summary>
    ILogEntriesEnumerator GetLogEntries( params FilterCondition[] FilterConditions );
  }
}
