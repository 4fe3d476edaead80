/*
 * Holds the top-level configuration document of a collaboration: server paths and files,
 * notification and mail settings, history and event-log limits, credentials, and one child
 * collection for each kind of element it owns. The constructor creates every child collection and
 * calls SetParent on it with this document, so a fresh instance already has a complete tree with
 * parents set. String values and replacement collections pass through the inherited Intern before
 * they are stored. The event-log filter is stored once as an enum and exposed twice, as the enum
 * and as a string that is parsed on assignment.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models;

[Serializable]
public class CollaborationInfo : DocumentBase
{
    private string assemblySource;
    private string version;
    private string rootPath;
    private string logFile;
    private string historyFile;
    private string adminPassword;
    private string userPassword;
    private DateTime expirationDate;
    private string notificationOriginator;
    private string smtpServer;
    private string email;
    private string webServiceRootUrl;
    private int state;
    private int historyEntries;
    private int eventlogEntries;
    private LogEntryType eventLogLevelFilterEnum;
    private bool useErrorLogging;
    private ApplicationInfos applicationInfos;
    private CompositeReportletInfos compositeReportletInfos;
    private ReportInfos reportInfos;
    private ProcessInfos processInfos;
    private ScheduleInfos scheduleInfos;
    private TransformationInfos transformationInfos;
    private CorrelationInfos correlationInfos;
    private CorrelationStoreInfos correlationStoreInfos;
    private SyncLogInfos syncLogInfos;
    private SyncLogStoreInfos syncLogStoreInfos;
    private FunctoidInfos functoidInfos;

    /// <summary>
    /// Defaults: the document and component are both named "Collaboration", the assembly source is
    /// "Default", history keeps 50 entries and the event log 200, the filter starts at
    /// LogEntryType.All, error logging is on, and the expiration date is DateTime.MinValue rather
    /// than a nullable value.
    /// </summary>
    public CollaborationInfo()
    {
        Name = "Collaboration";
        ComponentName = "Collaboration";
        assemblySource = "Default";
        version = null;
        rootPath = null;
        logFile = null;
        historyFile = null;
        adminPassword = null;
        userPassword = null;
        expirationDate = DateTime.MinValue;
        notificationOriginator = null;
        smtpServer = null;
        email = null;
        webServiceRootUrl = null;
        state = 0;
        historyEntries = 50;
        eventlogEntries = 200;
        eventLogLevelFilterEnum = LogEntryType.All;
        useErrorLogging = true;
        // Each child collection is created and then given this document as its parent; a
        // collection added here follows the same two steps and also needs a field and a property
        // below.
        applicationInfos = new ApplicationInfos();
        applicationInfos.SetParent(this);
        compositeReportletInfos = new CompositeReportletInfos();
        compositeReportletInfos.SetParent(this);
        reportInfos = new ReportInfos();
        reportInfos.SetParent(this);
        processInfos = new ProcessInfos();
        processInfos.SetParent(this);
        scheduleInfos = new ScheduleInfos();
        scheduleInfos.SetParent(this);
        transformationInfos = new TransformationInfos();
        transformationInfos.SetParent(this);
        correlationInfos = new CorrelationInfos();
        correlationInfos.SetParent(this);
        correlationStoreInfos = new CorrelationStoreInfos();
        correlationStoreInfos.SetParent(this);
        syncLogInfos = new SyncLogInfos();
        syncLogInfos.SetParent(this);
        syncLogStoreInfos = new SyncLogStoreInfos();
        syncLogStoreInfos.SetParent(this);
        functoidInfos = new FunctoidInfos();
        functoidInfos.SetParent(this);
    }

    public string AssemblySource
    {
        get => assemblySource;
        set => assemblySource = Intern(value);
    }

    public string Version
    {
        get => version;
        set => version = Intern(value);
    }

    /// <summary>
    /// RootPath, LogFile, HistoryFile, SmtpServer and FunctoidInfos carry ConfigProperty with
    /// Permanent set to false; no other property here sets Permanent.
    /// </summary>
    [ConfigProperty(Permanent = false)]
    public string RootPath
    {
        get => rootPath;
        set => rootPath = Intern(value);
    }

    [ConfigProperty(Permanent = false)]
    public string LogFile
    {
        get => logFile;
        set => logFile = Intern(value);
    }

    [ConfigProperty(Permanent = false)]
    public string HistoryFile
    {
        get => historyFile;
        set => historyFile = Intern(value);
    }

    public string AdminPassword
    {
        get => adminPassword;
        set => adminPassword = Intern(value);
    }

    public string UserPassword
    {
        get => userPassword;
        set => userPassword = Intern(value);
    }

    /// <summary>
    /// DateTime.MinValue is the value left when no expiration date has been set.
    /// </summary>
    public DateTime ExpirationDate
    {
        get => expirationDate;
        set => expirationDate = value;
    }

    public string NotificationOriginator
    {
        get => notificationOriginator;
        set => notificationOriginator = Intern(value);
    }

    [ConfigProperty(Permanent = false)]
    public string SmtpServer
    {
        get => smtpServer;
        set => smtpServer = Intern(value);
    }

    public string Email
    {
        get => email;
        set => email = Intern(value);
    }

    public string WebServiceRootUrl
    {
        get => webServiceRootUrl;
        set => webServiceRootUrl = Intern(value);
    }

    public int State
    {
        get => state;
        set => state = value;
    }

    public int HistoryEntries
    {
        get => historyEntries;
        set => historyEntries = value;
    }

    public int EventlogEntries
    {
        get => eventlogEntries;
        set => eventlogEntries = value;
    }

    /// <summary>
    /// The enum form of the filter is marked ConfigExclude, which leaves EventLogLevelFilter below
    /// as the string form of the same field. The value is boxed for Intern and unboxed back to
    /// LogEntryType.
    /// </summary>
    [ConfigExclude]
    public LogEntryType EventLogLevelFilterEnum
    {
        get => eventLogLevelFilterEnum;
        set => eventLogLevelFilterEnum = (LogEntryType)Intern((object)value);
    }

    /// <summary>
    /// Reads as the enum's name through ToString. Assigning null restores LogEntryType.All. Any
    /// other text goes through Enum.Parse, which is case-sensitive here and also accepts numeric
    /// strings; an unknown name throws ArgumentException and leaves the old value in place.
    /// </summary>
    public string EventLogLevelFilter
    {
        get => EventLogLevelFilterEnum.ToString();
        set
        {
            if (value == null)
            {
                EventLogLevelFilterEnum = LogEntryType.All;
            }
            else
            {
                EventLogLevelFilterEnum = (LogEntryType)Enum.Parse(typeof(LogEntryType), value);
            }
        }
    }

    public bool UseErrorLogging
    {
        get => useErrorLogging;
        set => useErrorLogging = value;
    }

    /// <summary>
    /// Each collection setter stores whatever Intern returns, cast back to the property's type; the
    /// cast throws InvalidCastException if Intern returns another type.
    /// </summary>
    public ApplicationInfos ApplicationInfos
    {
        get => applicationInfos;
        set => applicationInfos = (ApplicationInfos)Intern(value);
    }

    public CompositeReportletInfos CompositeReportletInfos
    {
        get => compositeReportletInfos;
        set => compositeReportletInfos = (CompositeReportletInfos)Intern(value);
    }

    public ReportInfos ReportInfos
    {
        get => reportInfos;
        set => reportInfos = (ReportInfos)Intern(value);
    }

    public ProcessInfos ProcessInfos
    {
        get => processInfos;
        set => processInfos = (ProcessInfos)Intern(value);
    }

    public ScheduleInfos ScheduleInfos
    {
        get => scheduleInfos;
        set => scheduleInfos = (ScheduleInfos)Intern(value);
    }

    public TransformationInfos TransformationInfos
    {
        get => transformationInfos;
        set => transformationInfos = (TransformationInfos)Intern(value);
    }

    public CorrelationInfos CorrelationInfos
    {
        get => correlationInfos;
        set => correlationInfos = (CorrelationInfos)Intern(value);
    }

    public CorrelationStoreInfos CorrelationStoreInfos
    {
        get => correlationStoreInfos;
        set => correlationStoreInfos = (CorrelationStoreInfos)Intern(value);
    }

    public SyncLogInfos SyncLogInfos
    {
        get => syncLogInfos;
        set => syncLogInfos = (SyncLogInfos)Intern(value);
    }

    public SyncLogStoreInfos SyncLogStoreInfos
    {
        get => syncLogStoreInfos;
        set => syncLogStoreInfos = (SyncLogStoreInfos)Intern(value);
    }

    [ConfigProperty(Permanent = false)]
    public FunctoidInfos FunctoidInfos
    {
        get => functoidInfos;
        set => functoidInfos = (FunctoidInfos)Intern(value);
    }

    /// <summary>
    /// Hides DocumentBase.Clone with a typed result; the cast needs base.Clone to return a
    /// CollaborationInfo.
    /// </summary>
    public new CollaborationInfo Clone() => (CollaborationInfo)base.Clone();
}
