/*
 * Holds the snap-in's settings for an optional external log dispatcher and publisher, plus the UI
 * culture. The class is marked serializable, so the whole object can be persisted, change flag
 * included. The constructor writes every field directly, so a fresh instance reports Changed as
 * false. Each dispatcher and publisher setter stores its value and raises the shared changed flag,
 * which callers read and reset through Changed. The culture setter is different: it switches the
 * current thread's UI culture and leaves the flag alone.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Misc
{
    /// <summary>
    /// Summary description for MMCConfiguration.
    /// </summary>
    [Serializable]
    public class MMCConfiguration
    {
        public MMCConfiguration()
        {
            // The dispatcher default is the text produced by a newly constructed
            // DispatcherConfiguration, so it follows whatever defaults that class carries.
            LANSANIA.Diagnostics.Base.DispatcherConfiguration dispatcherConfiguration = new LANSANIA.Diagnostics.Base.DispatcherConfiguration();

            externalDispatcher = dispatcherConfiguration.GetConfiguration();
            useExternalDispatcher = false;
            externalPublisherName = "External Logging";
            externalPublisherType = "LANSANIA.Diagnostics.Logging.Publishing.LogFilePublisher";
            externalPublisherAssembly = "LANSANIA.Diagnostics";
            // The starting culture is the name of the UI culture on the thread that constructs the
            // object, for example en-US.
            useCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

            // The default publisher settings are built on a config object but kept only as the
            // string returned by GetConfiguration, so later edits go through
            // ExternalPublisherConfig as text.
            LANSANIA.Diagnostics.Logging.Publishing.LogFilePublisherConfig logFilePublisherConfig = new LANSANIA.Diagnostics.Logging.Publishing.LogFilePublisherConfig();

            logFilePublisherConfig.FlushAfterEntries = 10;
            logFilePublisherConfig.LevelFilter = LANSANIA.Diagnostics.Logging.LogLevel.All;
            logFilePublisherConfig.MaxFiles = 7;
            logFilePublisherConfig.MaxFileSize = 2097152;
            logFilePublisherConfig.SourceFilter = string.Empty;
            logFilePublisherConfig.Url = @".\Log\ExternalLog.txt";

            externalPublisherConfig = logFilePublisherConfig.GetConfiguration();
        }

        /// <summary>
        /// Get or set CurrentUICulture info
        /// </summary>
        public string GetCultureInfo
        {
            get { return useCultureInfo; }
            set
            {
                // The CultureInfo is created before the field is assigned, so an unrecognised
                // culture name throws and leaves both the thread culture and the stored name
                // unchanged. The switch affects only the calling thread.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(value);
                useCultureInfo = value;
            }
        }

        public bool UseExternalDispatcher
        {
            get { return useExternalDispatcher; }
            set
            {
                useExternalDispatcher = value;
                changed = true;
            }
        }

        public string ExternalDispatcher
        {
            get { return externalDispatcher; }
            set
            {
                externalDispatcher = value;
                changed = true;
            }
        }

        public string ExternalPublisherName
        {
            get { return externalPublisherName; }
            set
            {
                externalPublisherName = value;
                changed = true;
            }
        }

        public string ExternalPublisherType
        {
            get { return externalPublisherType; }
            set
            {
                externalPublisherType = value;
                changed = true;
            }
        }

        public string ExternalPublisherAssembly
        {
            get { return externalPublisherAssembly; }
            set
            {
                externalPublisherAssembly = value;
                changed = true;
            }
        }

        public string ExternalPublisherConfig
        {
            get { return externalPublisherConfig; }
            set
            {
                externalPublisherConfig = value;
                changed = true;
            }
        }

        public bool Changed
        {
            get { return changed; }
            set { changed = value; }
        }


        // Attributes

        private bool useExternalDispatcher;
        private string externalDispatcher;
        private string externalPublisherName;
        private string externalPublisherType;
        private string externalPublisherAssembly;
        private string externalPublisherConfig;
        private string useCultureInfo;

        // Flag if any value has been changed
        private bool changed;
    }
}
