using System;

namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Collection of <see cref="JournalInfo" />
  /// </summary>
  [Serializable]
  public class JournalInfos : DocumentCollectionBase
  {
    /// <summary>
    /// Adds <see cref="JournalInfo" />.
    /// </summary>
    public void Add(JournalInfo journalInfo)
    {
      // Typed Add that limits callers to JournalInfo items.
      base.Add(journalInfo);
    }

    /// <summary>
    /// Gets a <see cref="JournalInfo" />.
    /// </summary>
    public new JournalInfo this[int index]
    {
      get
      {
        return (JournalInfo)base[index];
      }
    }

    /// <summary>
    /// Gets an <see cref="JournalInfo" />.
    /// </summary>
    public new JournalInfo this[string name]
    {
      get
      {
        // Looks the journal up by its document name; a non-JournalInfo document with that name
        // throws InvalidCastException.
        return (JournalInfo)FindDocumentWithName(name);
      }
    }

    /// <summary>
    /// Gets a deep copy of the object instance.
    /// </summary>
    public new JournalInfos Clone()
    {
      // Narrows the base deep copy to JournalInfos, relying on the base preserving the runtime
      // type.
      return (JournalInfos)base.Clone();
    }
  }
}
