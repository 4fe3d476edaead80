using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.SpoolerSource;

namespace LANSANIA.Server.Spooler
{
    /// <summary>
    /// Contains all spooler execution infos <see cref="SpoolerExecutionInstanceInfos"/>.
    /// </summary>
    [System.Serializable]
    public class SpoolerExecutionInstanceInfos : ConfigurationModelCollectionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpoolerExecutionInstanceInfos"/> class.
        /// </summary>
        public SpoolerExecutionInstanceInfos()
            : base("SpoolerExecutionInstances")
        { }

        /// <summary>
        /// Two instances count as the same when their spooler units share a name, compared
        /// case-sensitively with string.Equals; the rest of the instance is ignored.
        /// </summary>
        internal bool Contains(SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo)
        {
            foreach (SpoolerExecutionInstanceInfo loopSpoolerExecutionInstanceInfo in this)
            {
                if (loopSpoolerExecutionInstanceInfo.SpoolerUnit.Name.Equals(spoolerExecutionInstanceInfo.SpoolerUnit.Name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first instance whose spooler unit lists a process with the given hash id, or
        /// null when none does; the outer order decides which one wins if two units list the same
        /// id.
        /// </summary>
        internal SpoolerExecutionInstanceInfo GetByProcessId(string processId)
        {
            foreach (SpoolerExecutionInstanceInfo loopSpoolerExecutionInstanceInfo in this)
            {
                foreach (SpoolerProcessInfo loopSpoolerProcessInfo in loopSpoolerExecutionInstanceInfo.SpoolerUnit.ProcessesToExecute)
                {
                    if (loopSpoolerProcessInfo.ProcessId.HashId.Equals(processId))
                    {
                        return loopSpoolerExecutionInstanceInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a new spooler exection instance to this collection.
        /// </summary>
        /// <param name="spoolerExecutionInstanceInfo">The spooler exection instance that should be added.</param>
        /// <exception cref="System.ArgumentException">Thrown if <paramref name="spoolerExecutionInstanceInfo"/> does not contain any spooler unit.</exception>
        public void Add(SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo)
        {
            // Add rejects an instance without a spooler unit because Contains, GetByProcessId and
            // the name indexer all read SpoolerUnit.Name without a null check.
            if (spoolerExecutionInstanceInfo.SpoolerUnit == null)
            {
                throw new System.ArgumentException("The spoolerExecutionInstance could not be entered: SpoolerUnit is missing.", "spoolerExecutionInstanceInfo");
            }

            // No duplicate-name check happens here, so callers that need unique names must test
            // Contains first.
            base.Add(spoolerExecutionInstanceInfo);
        }

        /// <summary>
        /// Gets the <see cref="SpoolerExecutionInstanceInfo"/> specified at <paramref name="index"/>.
        /// </summary>
        /// <value>Index of the <see cref="SpoolerExecutionInstanceInfo"/> to get.</value>
        public new SpoolerExecutionInstanceInfo this[int index]
        {
            get { return (SpoolerExecutionInstanceInfo)base[index]; }
        }

        /// <summary>
        /// Gets the spooler execution instance with <paramref name="name"/>.
        /// </summary>
        public SpoolerExecutionInstanceInfo this[string name]
        {
            get
            {
                // Linear scan by spooler unit name; returns the first match, or null when the name
                // is absent.
                foreach (SpoolerExecutionInstanceInfo loopSpoolerExecutionInstanceInfo in this)
                {
                    if (loopSpoolerExecutionInstanceInfo.SpoolerUnit.Name.Equals(name))
                    {
                        return loopSpoolerExecutionInstanceInfo;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Clones this collection including all its members.
        /// </summary>
        /// <returns>A cloned collection full of cloned members.</returns>
        public new SpoolerExecutionInstanceInfos Clone()
        {
            // The cast holds only while the base Clone creates an instance of the runtime type
            // rather than of the base collection.
            return (SpoolerExecutionInstanceInfos)base.Clone();
        }
    }
}
