/*
 * Typed collection of CompositeReportletInfo documents that narrows the base Add, indexers and
 * Clone to that type so callers need no casts.
 */
namespace LANSANIA.Server.Definition.Models
{
    using System;

    [Serializable]
    public class CompositeReportletInfos : DocumentCollectionBase
    {
        public void Add(CompositeReportletInfo compositeReportletInfo)
        {
            base.Add(compositeReportletInfo);
        }

        public new CompositeReportletInfo this[int index]
        {
            get
            {
                return (CompositeReportletInfo)base[index];
            }
        }

        public new CompositeReportletInfo this[string name]
        {
            get
            {
                // The base name lookup returns null when nothing matches, so this indexer does
                // too.
                return (CompositeReportletInfo)base.FindDocumentWithName(name);
            }
        }

        public new CompositeReportletInfos Clone()
        {
            return (CompositeReportletInfos)base.Clone();
        }
    }
}
