/*
 * Holds where the correlation database file lives, as a path, a file name and a path-only flag,
 * all freely settable. It is marked Serializable so instances can be passed through serialization.
 */
namespace LANSANIA.Server.Extension.CorrelationStore.Jet {
    using System;

    /// <summary>
    /// Location settings of the correlation database file.
    /// </summary>
    [Serializable]
    public class CorrelationJetStoreConfig {
        private string path;
        private string fileName;
        private bool   isPathOnly;

        /// <summary>
        /// Defaults: an empty Path, FileName Correlation.mdb and IsPathOnly true.
        /// </summary>
        public CorrelationJetStoreConfig()
		{
		    path = "";
            fileName = "Correlation.mdb";
            isPathOnly = true;
        }

        public string Path {
            get { return path; }
            set { path = value; }
        }

        public string FileName {
            get { return fileName; }
            set { fileName = value; }
        }

        public bool IsPathOnly {
            get { return isPathOnly; }
            set { isPathOnly = value; }
        }

    }
}
