/*
 * Typed collection of CorrelationInfo documents that narrows the base Add, indexers and Clone to
 * that type so callers avoid casts.
 */
namespace LANSANIA.Server.Definition.Models
{
    using System;

    [Serializable]
    public class CorrelationInfos : DocumentCollectionBase
    {
        public void Add(CorrelationInfo correlationInfo)
        {
            base.Add(correlationInfo);
        }

        public new CorrelationInfo this[int index]
        {
            get
            {
                return (CorrelationInfo)base[index];
            }
        }

        public new CorrelationInfo this[string name]
        {
            get
            {
                // Yields null when no document has the given name.
                return (CorrelationInfo)base.FindDocumentWithName(name);
            }
        }

        public new CorrelationInfos Clone()
        {
            return (CorrelationInfos)base.Clone();
        }
    }
}
