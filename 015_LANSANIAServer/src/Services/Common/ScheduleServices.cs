/*
 * Keeps a time-ordered queue of enabled schedules and runs a low-priority background thread that
 * passes each due schedule to the spooler as a spooler unit. AddSchedule computes the next run
 * time with CalcScheduleExecution and files the schedule in both scheduledItems and the sorted
 * schedules list. The thread's Scheduling loop drains due entries through SendToSpooler into
 * spooledItems, then sleeps until the next due time or until an add, remove or Stop signals it.
 * When the spooler reports a unit finished, SpoolerUnitFinished stores the results, clears the
 * spooled entry and queues the schedule again with a new run time. All three collections are
 * shared between threads and guarded by lock(this).
 */
using System;
using LANSANIA.Server.Core;
using System.Threading;
using LANSANIA.Diagnostics.Logging;
using System.Runtime;
using System.Collections;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Services.Common
{
    public class ScheduleServices : ServicesBase
    {
        /// <summary>
        /// Owning server; supplies the schedule and process infos, the spooler and the log manager
        /// used below.
        /// </summary>
        private CoreCollaborationServer coreCollaborationServer;

        /// <summary>
        /// Thread running Scheduling; null before Start and after Stop, which lets Start create a
        /// fresh one.
        /// </summary>
        private Thread scheduleThread;

        /// <summary>
        /// Read by the scheduler thread at the top of every pass, so volatile ensures it sees
        /// Stop's write.
        /// </summary>
        private volatile bool runScheduler;

        /// <summary>
        /// Auto-reset, so each Set interrupts one sleep of the scheduler thread and the event
        /// clears itself again.
        /// </summary>
        private EventWaitHandle schedulesChangedEvent;

        /// <summary>
        /// Manual-reset, so once Stop sets it every later wait returns at once until Start resets
        /// it.
        /// </summary>
        private EventWaitHandle shutDownScheduleThreadEvent;

        /// <summary>
        /// ScheduleInfos in der Queue, nach Ausführungszeit sortiert.
        /// Die Schlüssel sind eine Kombination aus Ausführungszeit und Job-Name
        /// </summary>
        private SortedList schedules;

        /// <summary>
        /// Schedules, die bereits im Spooler existieren, aber noch nicht ausgeführt wurden.
        /// </summary>
        private Hashtable spooledItems;

        /// <summary>
        /// Alle Schedules im Scheduler
        /// </summary>
        private Hashtable scheduledItems;

        /// <summary>
        /// A wait of -1 ms is what WaitHandle.WaitAny treats as infinite, used when the queue is
        /// empty.
        /// </summary>
        private readonly TimeSpan InfiniteSleepTime = TimeSpan.FromMilliseconds(-1);

        public ScheduleServices(CoreCollaborationServer coreCollaborationServer)
        {
            this.coreCollaborationServer = coreCollaborationServer;

            this.runScheduler = true;

            this.schedulesChangedEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
            this.shutDownScheduleThreadEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            this.spooledItems = new Hashtable();
            this.scheduledItems = new Hashtable();
            this.schedules = new SortedList();

        }

        /// <summary>
        /// Starts the scheduler thread if it is not running, then queues the schedule infos the
        /// server returns.
        /// </summary>
        internal void Start()
        {
            runScheduler = true;

            // Scheduler-Thread
            if (scheduleThread == null)
            {
                // Must be cleared before the new thread waits, or an earlier Stop would leave it
                // signaled and make every wait return immediately.
                shutDownScheduleThreadEvent.Reset();
                scheduleThread = new Thread(new ThreadStart(Scheduling));
                scheduleThread.Priority = ThreadPriority.Lowest;
                // As a background thread it does not keep the process alive at shutdown.
                scheduleThread.IsBackground = true;
                scheduleThread.Name = "Scheduler::" + coreCollaborationServer.CollaborationInfo.Name;
                scheduleThread.Start();
            }

            // Queuing runs after the thread exists; each schedule that gets queued signals
            // schedulesChangedEvent, so the thread recomputes its sleep time.
            AddSchedules( coreCollaborationServer.ScheduleInfoServices.GetScheduleInfos(new string[0]) );
        }

        internal void Stop()
        {
            // Cleared before signaling, so when the woken thread returns to the loop test it exits
            // instead of sleeping again.
            runScheduler = false;

            if (scheduleThread != null)
            {
                shutDownScheduleThreadEvent.Set();
                // Waits at most one second for the loop to end; the field is cleared whatever the
                // outcome.
                scheduleThread.Join(1000);
                scheduleThread = null;
            }
        }

        /// <summary>
        /// Adds in order; a duplicate name throws out of the loop, leaving the schedules added
        /// before it queued.
        /// </summary>
        internal void AddSchedules(ScheduleInfos scheduleInfos)
        {
            foreach (ScheduleInfo scheduleInfo in scheduleInfos)
            {
                AddSchedule(scheduleInfo);
            }
        }

        /// <summary>
        /// A null argument is ignored. A disabled schedule, or one whose settings yield no run
        /// time, is not queued and raises no error.
        /// </summary>
        internal void AddSchedule(ScheduleInfo scheduleInfo)
        {
            bool hasSchedulesChanged = false;
            if (scheduleInfo != null)
            {
                try
                {
                    lock (this)
                    {
                        // Names are unique keys in scheduledItems; a schedule that is currently
                        // spooled is no longer in scheduledItems, so this check does not catch it.
                        if (scheduledItems.ContainsKey(scheduleInfo.Name))
                        {
                            // Es darf nur ein Schedule mit demselben Namen geben.
                            throw new ConfigurationException(
                                ComponentType.Scheduler,
                                scheduleInfo.GetPath("."),
                                "Configuration",
                                string.Format("ScheduleInfo {0} already in Schedule Queue", scheduleInfo.DisplayName)
                            );
                        }
                        // Sets NextExecution in UTC, or DateTime.MinValue when there is nothing to
                        // run, which the next condition filters out.
                        this.CalcScheduleExecution(scheduleInfo);
                        if (scheduleInfo.Enabled && scheduleInfo.NextExecution != DateTime.MinValue)
                        {
                            scheduledItems.Add(scheduleInfo.Name, scheduleInfo);

                            // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss string, so key
                            // order is execution order; appending the unique name keeps keys
                            // distinct when two schedules are due in the same second.
                            schedules.Add(
                                scheduleInfo.NextExecution.ToString("s") + scheduleInfo.Name,
                                scheduleInfo
                            );
                            LogDebug("Added ScheduleInfo '{0}'", scheduleInfo.DisplayName);
                            hasSchedulesChanged = true;
                        }
                    }
                }
                finally
                {
                    // Runs even if an exception left the lock, but signals only when something was
                    // really added.
                    if (hasSchedulesChanged)
                    {
                        // Wenn die hinzugefügte Schedule-Zeit kürzer als die Schlafzeit des Schedulers ist, den
                        // jetzigen Sleep-Zyklus abbrechen. 
                        schedulesChangedEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// RemoveSchedule runs first, so a spooled schedule throws before Enabled is changed or
        /// persisted.
        /// </summary>
        internal void RemoveAndDisableSchedule(ScheduleInfo scheduleInfo)
        {
            RemoveSchedule(scheduleInfo);
            scheduleInfo.Enabled = false;
            // The change is written back through the service the schedule info carries, not
            // through the server's ScheduleInfoServices.
            IScheduleInfoServices scheduleInfoServices = 
                scheduleInfo.Service as IScheduleInfoServices;
            scheduleInfoServices.UpdateScheduleInfo(
                scheduleInfo.Name, 
                scheduleInfo
            );
        }

        /// <summary>
        /// Refuses spooled schedules; removing an unknown name does nothing and sends no signal.
        /// </summary>
        internal void RemoveSchedule(ScheduleInfo scheduleInfo)
        {
            bool hasSchedulesChanged = false;

            try
            {
                lock (this)
                {
                    // IsSpooled takes the same lock again, which is allowed because Monitor locks
                    // are reentrant on the owning thread.
                    if (IsSpooled(scheduleInfo))
                    {
                        throw new ConfigurationException(
                            ComponentType.Scheduler,
                            scheduleInfo.GetPath("."),
                            "Configuration", 
                            string.Format("Can't remove schedule {0} because it is currently spooled.", scheduleInfo.DisplayName)
                        );
                    }
                    if (scheduledItems.ContainsKey(scheduleInfo.Name))
                    {
                        // The sorted key also contains the execution time, so the entry can only
                        // be found by a linear scan on the name.
                        for (int i = 0; i < schedules.Count; i++)
                        {
                            if ((schedules.GetByIndex(i) as ScheduleInfo).Name == scheduleInfo.Name)
                            {
                                schedules.RemoveAt(i);
                                break;
                            }
                        }
                        scheduledItems.Remove(scheduleInfo.Name);
                        LogDebug("Removed ScheduleInfo '{0}'", scheduleInfo.DisplayName);
                        hasSchedulesChanged = true;
                    }
                }
            }
            finally
            {
                if (hasSchedulesChanged)
                {
                    schedulesChangedEvent.Set();
                }
            }
        }

        /// <summary>
        /// Holds the lock for the whole drain, so adds and removes from other threads wait until
        /// all due schedules have been handed over.
        /// </summary>
        private void SpoolScheduleItems()
        {
            ScheduleInfo scheduleInfo;
            lock (this)
            {
                while (schedules.Count > 0)
                {
                    // Der erste Schedule-Eintrag hat die kürzeste Ausführungszeit
                    scheduleInfo = (ScheduleInfo)schedules.GetByIndex(0);
                    // NextExecution is stored in UTC, so it is compared with UtcNow.
                    if (scheduleInfo.NextExecution > DateTime.UtcNow)
                    {
                        // Wenn jetzt noch nicht ausgeführt werden muss, 
                        // ist auch für alle anderen Schedule-Einträge die Ausführungszeit noch nicht bereitgekommen, 
                        // da die Liste sortiert ist.
                        break;
                    }
                    // Aus der Schedule-Liste entfernen
                    schedules.RemoveAt(0);
                    // Removed from both collections before SendToSpooler; if that throws, the
                    // exception leaves this loop and later due entries are handled on the next
                    // pass of Scheduling.
                    scheduledItems.Remove(scheduleInfo.Name);

                    // Zum Spooler schicken
                    SendToSpooler(scheduleInfo);
                }
            }
        }

        /// <summary>
        /// Marks the schedule as spooled, builds its spooler unit and hands it to the spooler; the
        /// marker is undone only when building the unit fails.
        /// </summary>
        internal void SendToSpooler(ScheduleInfo scheduleInfo)
        {
            lock (this)
            {
                // Registered before the unit is built so RemoveSchedule refuses the schedule while
                // it is in flight; Hashtable.Add throws if the name is already spooled.
                spooledItems.Add(scheduleInfo.Name, scheduleInfo);
            }
            SpoolerUnitInfo spoolerUnit;
            try
            {
                spoolerUnit = PrepareSpoolerUnit(scheduleInfo);
            }
            catch (Exception)
            {
                lock (this)
                {
                    // Wenn was schief gegangen ist, gleich wieder aus den gespoolten Items entfernen
                    if (spooledItems.ContainsKey(scheduleInfo.Name))
                    {
                        spooledItems.Remove(scheduleInfo.Name);
                    }
                }
                // Rethrows the original exception unchanged after the marker is removed.
                throw;
            }

            coreCollaborationServer.SpoolerServices.AddSpoolerUnit(spoolerUnit);
            LogDebug(
                "Added ScheduleInfo '{0}' with NextExecutionTime {1} to the spooler", 
                scheduleInfo.DisplayName, 
                scheduleInfo.NextExecution
            );
        }

        private bool IsSpooled(ScheduleInfo scheduleInfo)
        {
            bool isSpooled;
            lock (this)
            {
                isSpooled = spooledItems.ContainsKey(scheduleInfo.Name);
            }
            return isSpooled;
        }

        /// <summary>
        /// Called when a spooler unit ends; the schedule is queued again only if its results could
        /// be stored.
        /// </summary>
        internal void SpoolerUnitFinished(SpoolerUnitInfo finishedSpoolerUnit)
        {
            // Die Ausführungsergebnisse setzen und in der DB eintragen
            ScheduleInfo scheduleInfo = this.UpdateScheduleInfo(finishedSpoolerUnit);
            
            // Die nächste Ausführungszeit des Jobs in den Schedule-Container einstellen.
            lock (this)
            {
                // Auf den Schedule-Namen zugreifen, da das ScheduleInfo-Objekt ggf. nicht vom Cache
                // kommt
                spooledItems.Remove(finishedSpoolerUnit.ScheduleName);
            }
            // A null result means storing the results failed, so the schedule is dropped;
            // otherwise AddSchedule computes its next run time from the updated info.
            if (scheduleInfo != null && !scheduledItems.Contains(scheduleInfo.Name))
            {
                this.AddSchedule(scheduleInfo);
            }
        }

        /// <summary>
        /// Loop body of the scheduler thread: spool what is due, sleep until the next due time,
        /// repeat until runScheduler is cleared.
        /// </summary>
        private void Scheduling()
        {
            TimeSpan sleepTime;
            // Index 0 is the change event and index 1 the shutdown event; which one fired is
            // ignored because every wake simply re-runs the pass.
            WaitHandle[] waitHandles = new WaitHandle[2] { schedulesChangedEvent, shutDownScheduleThreadEvent };
            while ( runScheduler )
            {
                try
                {
                    SpoolScheduleItems();
                    sleepTime = GetSleepTime();
                    LogDebug("Set Scheduler SleepTime to {0} ({1} means infinite)", sleepTime, InfiniteSleepTime);
                    // Returns early on either event or when the head schedule becomes due; a zero
                    // sleep time returns at once so overdue entries are spooled next pass.
                    WaitHandle.WaitAny(waitHandles, sleepTime, true);
                }
                catch (Exception exception)
                {
                    // Any exception from a pass is logged and the loop continues, so one bad
                    // schedule does not stop the thread.
                    LogDebug(exception, "Exception in scheduler thread");
                }
            }
        }

        /// <summary>
        /// Builds a unit with one entry per process name of the schedule, each calling the
        /// process's "Start" integration method without parameters.
        /// </summary>
        private SpoolerUnitInfo PrepareSpoolerUnit(ScheduleInfo scheduleInfo)
        {
            SpoolerUnitInfo spoolerUnit = new SpoolerUnitInfo();
            // The unit name comes from the spooler; ScheduleName keeps the link that
            // SpoolerUnitFinished uses to find the schedule again.
            spoolerUnit.Name = coreCollaborationServer.SpoolerServices.GenerateSpoolerUnitCaption(scheduleInfo.Name);
            spoolerUnit.DisplayName = scheduleInfo.DisplayName;
            spoolerUnit.ScheduleName = scheduleInfo.Name;
            spoolerUnit.IsThreadsafe = false;
            foreach (string processName in scheduleInfo.Processes)
            {
                SpoolerProcessInfo spoolerProcessInfo = new SpoolerProcessInfo();
                spoolerProcessInfo.Process = processName;
                ProcessInfo process = coreCollaborationServer.ProcessInfoServices.GetProcessInfo(processName);
                // Looked up only to copy the apartment state that the "Start" method is configured
                // to run in.
                ProcessIntegrationMethodInfo methodInfo = process.IntegrationMethodInfos["Start"];
                spoolerProcessInfo.MethodName = "Start";
                spoolerProcessInfo.Parameters = null;
                spoolerProcessInfo.ExecutionApartmentState = methodInfo.ExecutionApartmentState;
                spoolerUnit.ProcessesToExecute.Add(spoolerProcessInfo);
            }
            // Only interval schedules get an end time; others leave NextExecutionEnd at MinValue
            // and the unit gets no expiration date.
            if (scheduleInfo.NextExecutionEnd > DateTime.MinValue)
            {
                spoolerUnit.ExpirationDate = scheduleInfo.NextExecutionEnd;
            }
            return spoolerUnit;
        }

        /// <summary>
        /// Condenses the finished unit into counts, stores them with the current UTC time and
        /// returns the stored schedule info, or null on failure.
        /// </summary>
        private ScheduleInfo UpdateScheduleInfo(SpoolerUnitInfo finishedSpoolerUnit)
        {
            string scheduleName = finishedSpoolerUnit.ScheduleName;
            DateTime lastExecution = DateTime.UtcNow;
            int executionResult = finishedSpoolerUnit.ExecutionResult;
            int totalCount;
            // Note the naming as it stands: this count is taken from ProcessesToExecute, while
            // totalCount is taken from ProcessesExecuted.
            int totalCountWithoutSkipped = finishedSpoolerUnit.ProcessesToExecute.Count;
            totalCount = finishedSpoolerUnit.ProcessesExecuted.Count;
            int failedCount = 0;
            foreach (SpoolerProcessInfo processInfo in finishedSpoolerUnit.ProcessesExecuted)
            {
                // Counts every executed process that did not finish successfully.
                if (processInfo.ExecutionResult != (int)LANSANIA.Server.Definition.ExecutionResult.FinishedSuccessfully)
                {
                    // Example: three executed processes of which one finished successfully give
                    // failedCount 2.
                    failedCount++;
                }
            }
            ScheduleInfo scheduleInfo;
            try
            {
                scheduleInfo = coreCollaborationServer.ScheduleInfoServices.UpdateExecutionResults(scheduleName, lastExecution, executionResult, totalCount, totalCountWithoutSkipped, failedCount);
            }
            catch (Exception exception)
            {
                // Die Ausführungsergebnisse konnten nicht eingetragen werden. 
                // In diesem Falle den Schedule verwerfen und nicht erneut einplanen.
                LogDebug(exception, "Couldn't update schedule '{0}' after spooler finished.", scheduleName);
                scheduleInfo = null;
            }
            return scheduleInfo;
        }

        /// <summary>
        /// Time until the earliest queued schedule is due: infinite when the queue is empty, zero
        /// when already overdue.
        /// </summary>
        private TimeSpan GetSleepTime()
        {
            TimeSpan sleepTime = InfiniteSleepTime;
            lock (this)
            {
                if (schedules.Count > 0)
                {
                    ScheduleInfo scheduleInfo = schedules.GetByIndex(0) as ScheduleInfo;
                    // Example: head due at 10:00:30 UTC with now at 10:00:00 UTC gives 30 seconds.
                    sleepTime = scheduleInfo.NextExecution.Subtract(DateTime.UtcNow);
                    if (sleepTime.Ticks < 0)
                    {
                        sleepTime = TimeSpan.Zero;
                    }
                }
            }
            return sleepTime;
        }

        /// <summary>
        /// Die Einstellungen des Schedules prüfen und ermitteln, wann der Schedule wieder auszuführen wäre.
        /// </summary>
        private void CalcScheduleExecution(ScheduleInfo scheduleInfo)
        {
            if (!scheduleInfo.Enabled)
            {
                // Der Schedule ist deaktiviert -> NextExecution-Zeiten auf undefiniert setzen
                scheduleInfo.NextExecution = DateTime.MinValue;
                scheduleInfo.NextExecutionEnd = DateTime.MinValue;
                return;
            }
            // Times are worked out in local time, with StartTime and EndTime as seconds after
            // midnight, and converted to UTC when stored.
            RecurrenceType recurrenceType = (RecurrenceType)scheduleInfo.Recurrence;
            DateTime now = DateTime.Now;
            DateTime nextExecution, nextExecutionEnd;
            switch (recurrenceType)
            {
                case RecurrenceType.RunOnce:
                    // Jetzt:
                    scheduleInfo.NextExecution = DateTime.UtcNow;
                    scheduleInfo.NextExecutionEnd = DateTime.MinValue;
                    break;
                case RecurrenceType.Daily:
                    nextExecution = new DateTime(now.Year, now.Month, now.Day); // Datum ohne Zeitanteil
                    // StartTime anmelden:
                    nextExecution = nextExecution.AddSeconds(scheduleInfo.StartTime);
                    // Example: StartTime 28800 (08:00) at 09:15 local is less than 33300 seconds,
                    // so the run moves to tomorrow 08:00; an equal value keeps today and is due at
                    // once.
                    if (scheduleInfo.StartTime < now.TimeOfDay.TotalSeconds)
                    {
                        // Die StartTime ist heute bereits vorbei, also auf morgen setzen.
                        nextExecution = nextExecution.AddDays(1);
                    }
                    // Moves to the first enabled weekday on or after that date; with no weekday
                    // enabled there is no next run, so both times are left undefined.
                    int daysToNextExecution = DaysToNextExecution(scheduleInfo, nextExecution);
                    if (daysToNextExecution < 0)
                    {
                        scheduleInfo.NextExecution = DateTime.MinValue;
                        scheduleInfo.NextExecutionEnd = DateTime.MinValue;
                        break;
                    }
                    nextExecution = nextExecution.AddDays(daysToNextExecution);
                    scheduleInfo.NextExecution = ToUniversalTime(nextExecution);
                    scheduleInfo.NextExecutionEnd = DateTime.MinValue;
                    break;
                case RecurrenceType.Intervall:
                    nextExecution = new DateTime(now.Year, now.Month, now.Day);
                    bool executeNow = false;
                    // The window may run past midnight when StartTime exceeds EndTime. Example:
                    // start 81000 (22:30), end 9000 (02:30), now 3600 (01:00) matches the third
                    // condition.
                    if ( //Ich bin:
                         //im Zeitfenster, der Starttag gilt noch
                         (now.TimeOfDay.TotalSeconds > scheduleInfo.StartTime && now.TimeOfDay.TotalSeconds < scheduleInfo.EndTime) ||
                         // vor dem Wechsel auf den neuen Starttag, aber der alte Starttag gilt noch
                         (scheduleInfo.StartTime>scheduleInfo.EndTime && now.TimeOfDay.TotalSeconds > scheduleInfo.StartTime) ||
                         // nach Wechsel auf neuen Starttag
                         (scheduleInfo.StartTime > scheduleInfo.EndTime && now.TimeOfDay.TotalSeconds < scheduleInfo.EndTime))
                    {
                        // Running now needs today itself to be an enabled weekday; otherwise the
                        // schedule falls back to the next window start below.
                        if (DaysToNextExecution(scheduleInfo, nextExecution) == 0)
                        {
                            // Und ich bin an einem Spooling-Tag:
                            // Sofort ausführen:
                            nextExecution = nextExecution.AddSeconds(now.TimeOfDay.TotalSeconds);
                            executeNow = true;
                        }
                    }
                    if (!executeNow)
                    {
                        // Datum nehmen und StartTime anmelden:
                        nextExecution = nextExecution.AddSeconds(scheduleInfo.StartTime);
                        // Only when both the start and the end of today's window have passed is
                        // the start moved to tomorrow.
                        if (now.TimeOfDay.TotalSeconds > scheduleInfo.StartTime && now.TimeOfDay.TotalSeconds > scheduleInfo.EndTime)
                        {
                            // Das Zeitfenster ist heute bereits vorbei, also auf morgen setzen.
                            nextExecution = nextExecution.AddDays(1);
                        }
                    }
                    // Shifts the candidate to the first enabled weekday; no enabled weekday leaves
                    // both times undefined.
                    daysToNextExecution = DaysToNextExecution(scheduleInfo, nextExecution);
                    if (daysToNextExecution < 0)
                    {
                        scheduleInfo.NextExecution = DateTime.MinValue;
                        scheduleInfo.NextExecutionEnd = DateTime.MinValue;
                        break;
                    }
                    nextExecution = nextExecution.AddDays(daysToNextExecution);
                    nextExecutionEnd = new DateTime(nextExecution.Year, nextExecution.Month, nextExecution.Day);
                    if (scheduleInfo.EndTime < scheduleInfo.StartTime)
                    {
                        // Wenn die EndTime < StartTime ist (also z.B. EndTime = 0230 (am Folgetag) und StartTime = 2230). 
                        // In dem Falle die EndTime auf den Folgetag setzen.
                        nextExecutionEnd = nextExecutionEnd.AddDays(1);
                    }
                    // Example: start 22:30 and end 02:30 with a Monday run give an end of Tuesday
                    // 02:30 local.
                    nextExecutionEnd = nextExecutionEnd.AddSeconds(scheduleInfo.EndTime);

                    // PauseBetween am ende addieren
                    // Falls lastexec + pausebetween>nextExec, dann anlastexec
                    if (ToLocalTime(scheduleInfo.LastExecution).AddSeconds(scheduleInfo.PauseBetween) > nextExecution ||
                        ToLocalTime(scheduleInfo.LastExecution) > nextExecution) {
                        nextExecution = ToLocalTime(scheduleInfo.LastExecution).AddSeconds(scheduleInfo.PauseBetween);
                    }

                    // Falls nextexecution>nextend, dann auf den folgetag setzen
                    if (nextExecution > nextExecutionEnd)
                    {
                        // Hint: Jetzt den Tag berücksichtigen, nicht die Uhrzeit der nächsten Ausführung.
                        if (nextExecution.Date > now.Date)
                        {
                            nextExecution = nextExecution.AddDays(DaysToNextExecution(scheduleInfo, nextExecution));
                        }
                        else
                        {
                            // The candidate is still today, so the weekday search begins tomorrow
                            // and the extra day is added back into the offset.
                            nextExecution = nextExecution.AddDays(
                                DaysToNextExecution(scheduleInfo, nextExecution.AddDays(1)) + 1
                            );
                        }
                        nextExecution = new DateTime(nextExecution.Year, nextExecution.Month, nextExecution.Day);
                        nextExecution = nextExecution.AddSeconds(scheduleInfo.StartTime);
                        nextExecutionEnd = new DateTime(nextExecution.Year, nextExecution.Month, nextExecution.Day);
                        if (scheduleInfo.EndTime < scheduleInfo.StartTime)
                        {
                            // Wenn die EndTime < StartTime ist (also z.B. EndTime = 0230 (am Folgetag) und StartTime = 2230). 
                            // In dem Falle die EndTime auf den Folgetag setzen.
                            nextExecutionEnd = nextExecutionEnd.AddDays(1);
                        }
                        nextExecutionEnd = nextExecutionEnd.AddSeconds(scheduleInfo.EndTime);
                    }
                    scheduleInfo.NextExecution = ToUniversalTime(nextExecution);
                    scheduleInfo.NextExecutionEnd = ToUniversalTime(nextExecutionEnd);
                    break;
                // An unknown recurrence value leaves both times as they were.
                default:
                    break;
            }
            LogDebug("Set NextExecutionTime for '{0}' to {1}", scheduleInfo.DisplayName, scheduleInfo.NextExecution);
        }

        /// <summary>
        /// Prüft ausgehend von startTime, wann der nächste Ausführungstag sein wird. 
        /// Die Uhrzeit spielt hierfür noch keine Rolle.
        /// </summary>
        /// <param name="scheduleInfo"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        private int DaysToNextExecution(ScheduleInfo scheduleInfo, DateTime startTime)
        {
            DayOfWeek dayOfWeek = startTime.DayOfWeek;
            int daysToNextExecution = 0;
            // For a date on or before today the count starts at that date's day difference to
            // today, which is 0 for today itself; later dates start at 0.
            if (startTime.Date <= DateTime.Now.Date)
            {
                daysToNextExecution = (int)(startTime.Date.Subtract(DateTime.Now.Date).TotalDays);
            }
            for (DayOfWeek d = dayOfWeek; (int)d <= (int)DayOfWeek.Saturday; d++)
            {
                if (RunOnDay(scheduleInfo, d))
                {
                    return daysToNextExecution;
                }
                daysToNextExecution++;
            }

            for (DayOfWeek d = DayOfWeek.Sunday; (int)d < (int)dayOfWeek; d ++)
            {
                if (RunOnDay(scheduleInfo, d))
                {
                    return daysToNextExecution;
                }
                daysToNextExecution ++;
            }

            return -1;
        }

        /// <summary>
        /// Maps a weekday to its enable flag; the default branch covers values outside the seven
        /// named days.
        /// </summary>
        private static bool RunOnDay(ScheduleInfo scheduleInfo, DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    return scheduleInfo.RunOnMonday;
                case DayOfWeek.Tuesday:
                    return scheduleInfo.RunOnTuesday;
                case DayOfWeek.Wednesday:
                    return scheduleInfo.RunOnWednesday;
                case DayOfWeek.Thursday:
                    return scheduleInfo.RunOnThursday;
                case DayOfWeek.Friday:
                    return scheduleInfo.RunOnFriday;
                case DayOfWeek.Saturday:
                    return scheduleInfo.RunOnSaturday;
                case DayOfWeek.Sunday:
                    return scheduleInfo.RunOnSunday;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Formats with string.Format, so braces in the format must match the supplied parameters.
        /// </summary>
        private void LogDebug(string format, params object[] parameter)
        {
            string message = string.Format(format, parameter);
            coreCollaborationServer.LogManager.Append(LogLevel.Debug, message);
        }

        /// <summary>
        /// Same as above, but also passes the exception on to the log manager at Debug level.
        /// </summary>
        private void LogDebug(Exception exception, string format, params object[] parameter)
        {
            string message = string.Format(format, parameter);
            coreCollaborationServer.LogManager.Append(LogLevel.Debug, exception, message, string.Empty);
        }

        /// <summary>
        /// MinValue is the "not set" marker and is passed through unconverted, so comparisons
        /// against DateTime.MinValue still hold afterwards.
        /// </summary>
        private DateTime ToLocalTime(DateTime dateTime)
        {
            if (dateTime == DateTime.MinValue)
            {
                return dateTime;
            }
            return dateTime.ToLocalTime();
        }

        /// <summary>
        /// Dates built with new DateTime(y, m, d) have Unspecified kind, which ToUniversalTime
        /// treats as local time; MinValue is passed through unchanged as the "no time" marker.
        /// </summary>
        private DateTime ToUniversalTime(DateTime dateTime)
        {
            if (dateTime == DateTime.MinValue)
            {
                return dateTime;
            }
            return dateTime.ToUniversalTime();
        }
    }
}
