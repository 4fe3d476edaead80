using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Server.Extension.Schedule
{
    /// <summary> 
    /// Summary description for Schedule.
    /// </summary> 
    [ComponentAttribute("Schedule")]
    public class Schedule : ScheduleBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="collaborationBase"></param>
        public Schedule(CollaborationBase collaborationBase) : 
            base(collaborationBase)
        {
        }

        /// <summary>
        /// OnCreateComponent called by the runtime when the component is created.
        /// </summary>
        public override void OnCreateComponent()
        {
        }

        /// <summary>
        /// OnRemoveComponent called by the runtime when the component is removed.
        /// </summary>
        public override void OnRemoveComponent()
        {
        }

        /// <summary>
        /// Dispose 
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
