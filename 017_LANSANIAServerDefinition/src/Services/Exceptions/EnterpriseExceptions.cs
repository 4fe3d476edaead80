/*
 * Enumerations classifying which kind of name is involved and what naming or synchronization
 * conflict occurred, several with alias members that share one value.
 */
using System;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
  [Serializable]
  public enum NameType
  {
    Undefined,
    Name,
    DisplayName,
    Collaboration,
    /// <summary>
    /// An alias, so CollaborationName equals Collaboration, value 3.
    /// </summary>
    CollaborationName = Collaboration,
  }

  [Serializable]
  public enum NamingConflictType
  {
    None,
    NameInvalid,
    NameAlreadyExists,
    NameNotFound,
    InvalidName = NameInvalid,
    NotValid = NameInvalid,
    AlreadyExists = NameAlreadyExists,
    IdenticalName = NameAlreadyExists,
    ObjectNotFound = NameNotFound,
    /// <summary>
    /// Numbering resumes after ObjectNotFound (3), so DuplicateObject is 4 and Reserved is 5.
    /// </summary>
    DuplicateObject,
    Reserved,
  }

  [Serializable]
  public enum SynchronizationConflictType
  {
    None,
    OutOfDate,
    /// <summary>
    /// All three aliases equal OutOfDate, value 1.
    /// </summary>
    ModifiedDateTimes = OutOfDate,
    SourceModified = OutOfDate,
    MethodDateModified = OutOfDate,
  }
}
