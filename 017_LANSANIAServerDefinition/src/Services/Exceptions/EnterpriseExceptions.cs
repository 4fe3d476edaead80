using System;

namespace LANSANIA.Server.Definition.Services.Exceptions
{
  [Serializable]
  public enum NameType
  {
    Undefined,
    Name,
    DisplayName,
  }

  /// <summary>
  /// Kinds of naming conflict; None means no conflict.
  /// </summary>
  [Serializable]
  public enum NamingConflictType
  {
    None,
    NameInvalid,
    NameAlreadyExists,
    NameNotFound,
  }

  /// <summary>
  /// Kinds of synchronization conflict; OutOfDate is the only conflict listed.
  /// </summary>
  [Serializable]
  public enum SynchronizationConflictType
  {
    None,
    OutOfDate,
  }
}
