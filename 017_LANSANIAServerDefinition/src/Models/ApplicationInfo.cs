/*
 * Holds one application's definition: an email, an assembly path, and two child collections of
 * identity and entity definitions. The constructor links each child collection back to this
 * instance through SetParent. Setters pass values through Intern. Clone returns the base copy
 * typed as ApplicationInfo.
 */
using System;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class ApplicationInfo : DocumentBase
  {
    private string email;
    private string assemblyPath;
    private IdentityInfos identityInfos;
    private EntityInfos entityInfos;

    public ApplicationInfo()
    {
      // Email starts as null while AssemblyPath starts as an empty string, so callers must handle
      // the two "unset" states differently.
      email = null;
      assemblyPath = String.Empty;
      identityInfos = new IdentityInfos();
      identityInfos.SetParent(this);
      entityInfos = new EntityInfos();
      entityInfos.SetParent(this);
    }
    public string Email
    {
      get { return email; }
      set { email = Intern(value); }
    }
    public string AssemblyPath
    {
      get { return assemblyPath; }
      set { assemblyPath = Intern(value); }
    }
    public IdentityInfos IdentityInfos
    {
      get { return identityInfos; }
      set { identityInfos = (IdentityInfos) Intern(value); }
    }
    public EntityInfos EntityInfos
    {
      get { return entityInfos; }
      set { entityInfos = (EntityInfos) Intern(value); }
    }
    public new ApplicationInfo Clone()
    {
      // The cast throws InvalidCastException if the base copy is not an ApplicationInfo.
      return (ApplicationInfo) base.Clone();
    }
  }
}
