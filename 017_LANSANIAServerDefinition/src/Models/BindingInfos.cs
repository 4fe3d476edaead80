using System;

namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Bindings of a collaboration reference; the reference keeps the list, nothing fills it yet.
  /// </summary>
  [Serializable]
  public class BindingInfos : DocumentCollectionBase
  {
    public BindingInfos() : base("Bindings")
    {
    }
  }

  /// <summary>
  /// Mappings of a collaboration reference; the reference keeps the list, nothing fills it yet.
  /// </summary>
  [Serializable]
  public class MappingInfos : DocumentCollectionBase
  {
    public MappingInfos() : base("Mappings")
    {
    }
  }
}
