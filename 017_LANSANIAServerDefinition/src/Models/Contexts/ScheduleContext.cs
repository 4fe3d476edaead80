/*
 * Exposes a ScheduleInfo to the runtime through IScheduleContext. The shared document members come
 * from ContextBase, and the schedule settings, execution statistics and weekday flags are read
 * straight from the ScheduleInfo on every access. CollaborationContext walks two parents up the
 * document tree to reach the owning collaboration's context. This class stores no state of its own
 * beyond the typed reference and computes no values.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Contexts
{
    using LANSANIA.Adapter.Integration.Runtime.Context;

    public class ScheduleContext : ContextBase, IScheduleContext
    {
        /// <summary>
        /// This is the same object as the base documentBase, kept under its concrete type so
        /// schedule members need no cast.
        /// </summary>
        private ScheduleInfo scheduleInfo;

        public ScheduleContext(ScheduleInfo scheduleInfo)
            : base(scheduleInfo)
        {
            // The base constructor gets the same instance, so the inherited members and the
            // members here always describe one document.
            this.scheduleInfo = scheduleInfo;
        }

        #region ISchedule

        public int Recurrence
        {
            get
            {
                return scheduleInfo.Recurrence;
            }
        }

        public bool Enabled
        {
            get
            {
                return scheduleInfo.Enabled;
            }
        }

        /// <summary>
        /// RunOnDays and the seven RunOn weekday flags are each read separately from ScheduleInfo,
        /// and this class does not relate them to each other.
        /// </summary>
        public int RunOnDays
        {
            get
            {
                return scheduleInfo.RunOnDays;
            }
        }

        public int StartTime
        {
            get
            {
                return scheduleInfo.StartTime;
            }
        }

        public int EndTime
        {
            get
            {
                return scheduleInfo.EndTime;
            }
        }

        public int PauseBetween
        {
            get
            {
                return scheduleInfo.PauseBetween;
            }
        }

        public bool ContinueOnError
        {
            get
            {
                return scheduleInfo.ContinueOnError;
            }
        }

        public bool RepeatOnError
        {
            get
            {
                return scheduleInfo.RepeatOnError;
            }
        }

        public bool ScheduledManual
        {
            get
            {
                return scheduleInfo.ScheduledManual;
            }
        }

        public string ProcessesList
        {
            get
            {
                return scheduleInfo.ProcessesList;
            }
        }

        /// <summary>
        /// LastExecution and the execution counters below are returned as ScheduleInfo stores them;
        /// nothing is counted or derived here.
        /// </summary>
        public DateTime LastExecution
        {
            get
            {
                return scheduleInfo.LastExecution;
            }
        }

        public int ExecutionResult
        {
            get
            {
                return scheduleInfo.ExecutionResult;
            }
        }

        public int ProcessesExecuted
        {
            get
            {
                return scheduleInfo.ProcessesExecuted;
            }
        }

        public int ProcessesFailed
        {
            get
            {
                return scheduleInfo.ProcessesFailed;
            }
        }

        public int ProcessesNotExecuted
        {
            get
            {
                return scheduleInfo.ProcessesNotExecuted;
            }
        }

        public string[] Processes
        {
            get
            {
                // This getter makes no copy, so whether the array is shared depends on
                // ScheduleInfo.Processes.
                return scheduleInfo.Processes;
            }
        }

        public bool RunOnSunday
        {
            get
            {
                return scheduleInfo.RunOnSunday;
            }
        }

        public bool RunOnMonday
        {
            get
            {
                return scheduleInfo.RunOnMonday;
            }
        }

        public bool RunOnTuesday
        {
            get
            {
                return scheduleInfo.RunOnTuesday;
            }
        }

        public bool RunOnWednesday
        {
            get
            {
                return scheduleInfo.RunOnWednesday;
            }
        }

        public bool RunOnThursday
        {
            get
            {
                return scheduleInfo.RunOnThursday;
            }
        }

        public bool RunOnFriday
        {
            get
            {
                return scheduleInfo.RunOnFriday;
            }
        }

        public bool RunOnSaturday
        {
            get
            {
                return scheduleInfo.RunOnSaturday;
            }
        }

        public DateTime NextExecution
        {
            get
            {
                // NextExecution and NextExecutionEnd are worked out by ScheduleInfo; this context
                // only passes them on.
                return scheduleInfo.NextExecution;
            }
        }

        public DateTime NextExecutionEnd
        {
            get
            {
                return scheduleInfo.NextExecutionEnd;
            }
        }

        public ICollaborationContext CollaborationContext
        {
            get
            {
                // Assumes the grandparent of the schedule is a CollaborationInfo. If either
                // GetParent call returns null, or the grandparent is another type, this line
                // throws NullReferenceException. A context that does not implement
                // ICollaborationContext gives null through the as cast.
                return ((scheduleInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext);
            }
        }

        #endregion
    }
}
