/*
 * Contract that a chart such as BarChart looks up by ID, subscribing to DataChanged and reading
 * XmlAisDocument.
 */
using System;
using System.Xml;

namespace AisControls.Base
{
    public interface IReportControl
    {
        bool HasData { get;}

        event EventHandler DataChanged;

        XmlDocument XmlAisDocument
        {
            get;
        }
    }
}
