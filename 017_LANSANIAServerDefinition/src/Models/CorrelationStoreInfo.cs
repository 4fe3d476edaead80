using System;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// A correlation store information.
  /// </summary>
  [Serializable]
  public class CorrelationStoreInfo : DocumentBase
  {
    /// <summary>
    /// Creates a new instance of the <see cref="CorrelationStoreInfo">CorrelationStoreInfo</see>
    /// </summary>
    public CorrelationStoreInfo()
    {
    }

    /// <summary>
    /// Copies the <see cref="CorrelationStoreInfo">CorrelationStoreInfo</see>
    /// </summary>
    /// <returns>Copy of the <see cref="CorrelationStoreInfo">CorrelationStoreInfo</see></returns>
    public CorrelationStoreInfo Clone()
    {
      // The result is the base Clone cast to this type.
      return (CorrelationStoreInfo)base.Clone();
    }
  }
}
