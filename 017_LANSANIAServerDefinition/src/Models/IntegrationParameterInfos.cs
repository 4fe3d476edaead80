/*
 * Typed wrapper over DocumentCollectionBase holding the IntegrationParameterInfo items of an
 * integration method. It narrows Add, both indexers and Clone to that type.
 */
using System;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class IntegrationParameterInfos : DocumentCollectionBase
  {
    public void Add(IntegrationParameterInfo integrationParameterInfo)
    {
      base.Add(integrationParameterInfo);
    }
    public new IntegrationParameterInfo this[int index]
    {
      get { return (IntegrationParameterInfo) base[index]; }
    }
    public new IntegrationParameterInfo this[string name]
    {
      // FindDocumentWithName does the lookup. A missing name yields null, since casting null
      // succeeds.
      get { return (IntegrationParameterInfo) FindDocumentWithName(name); }
    }
    public new IntegrationParameterInfos Clone()
    {
      return (IntegrationParameterInfos) base.Clone();
    }
  }
}
