/*
 * Serializable configuration that stores one comma-separated string of column codes, which the
 * constructor fills with a nine-code default list.
 */
using System;
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.CorePublishing
{
	[Serializable]
	public class ConsolePublisherConfig : ConfigurationBase
    {
        private string columns;

        public ConsolePublisherConfig()
        {
            columns = "ID,DISPID,DISPTS,MSG,ENTRY,SRC,PBLS,PBLSTSDA,PBLSTSTI";
        }

        public string Columns
        {
            get { return columns; }
            // Any value is stored unchecked, including null or an empty string.
            set { columns = value; }
        }
    }
}
