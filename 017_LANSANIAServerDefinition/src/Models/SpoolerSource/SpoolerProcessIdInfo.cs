/*
 * Identifies a spooler process by a HashId string. Equality and hashing are defined by that id, so
 * two instances with the same id compare equal.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
  [Serializable]
  public class SpoolerProcessIdInfo : ConfigurationModelPropertyBase
  {
    private String hashId;
    public SpoolerProcessIdInfo()
    {
      hashId = null;
    }
    public SpoolerProcessIdInfo(string hashId)
    {
      this.hashId = hashId;
    }
    public string HashId
    {
      get { return hashId; }
      set { hashId = value; }
    }
    public new SpoolerProcessIdInfo Clone()
    {
      return (SpoolerProcessIdInfo) base.Clone();
    }
    public override bool Equals(object obj)
    {
      SpoolerProcessIdInfo spoolerProcessIdInfo = obj as SpoolerProcessIdInfo;
      if (spoolerProcessIdInfo == null) return false;
      // Equality requires the exact same runtime type, so a subclass instance never equals a base
      // instance with the same id.
      if (!GetType().Equals(spoolerProcessIdInfo.GetType())) return false;
      // Both ids null counts as equal. Exactly one null counts as unequal. Otherwise the strings
      // compare ordinally and case-sensitively, so "A" and "a" differ.
      if (spoolerProcessIdInfo.HashId == null && HashId == null) return true;
      if (spoolerProcessIdInfo.HashId != null && HashId == null) return false;
      if (spoolerProcessIdInfo.HashId == null && HashId != null) return false;
      return HashId.Equals(spoolerProcessIdInfo.HashId);
    }
    public override int GetHashCode()
    {
      // With a HashId, the hash comes from the string, so equal non-null ids hash alike. A null id
      // falls back to the base hash.
      if (HashId == null) return base.GetHashCode();
      return HashId.GetHashCode();
    }
  }
}
