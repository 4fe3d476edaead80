/*
 * Typed collection of SpoolerProcessInfo items over ConfigurationModelCollectionBase. It offers
 * typed Add, positional access and Clone, but no lookup by name.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
  [Serializable]
  public class SpoolerProcessInfos : ConfigurationModelCollectionBase
  {
    /// <summary>
    /// Hands the fixed name "SpoolerProcesses" to the base collection.
    /// </summary>
    public SpoolerProcessInfos() : base("SpoolerProcesses")
    {
    }
    public void Add(SpoolerProcessInfo spoolerProcessInfo)
    {
      base.Add(spoolerProcessInfo);
    }
    public new SpoolerProcessInfo this[int index]
    {
      get { return (SpoolerProcessInfo) base[index]; }
    }
    public new SpoolerProcessInfos Clone()
    {
      return (SpoolerProcessInfos) base.Clone();
    }
  }
}
