using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Models 
{
  /// <summary>
  /// An assembly source reference information.
  /// </summary>
  [Serializable]
  public class AssemblySourceReferenceInfo : DocumentBase
  {
    /// <summary>
    /// An AppDomain cannot be serialized, so it is left out. After deserialization it is null until
    /// it is set again.
    /// </summary>
    [NonSerialized]
    private AppDomain appDomain;

    /// <summary>
    /// Unlike appDomain, the proxy is still serialized. It is only kept out of the configuration by
    /// ConfigExclude.
    /// </summary>
    private AssembliesProxy assembliesProxy;

    private string url;

    /// <summary>
    /// Gets and sets the application's domain.
    /// </summary>
    [ConfigExclude]
    public AppDomain AppDomain
    {
      get { return appDomain; }
      set { appDomain = value; }
    }

    /// <summary>
    /// Gets and sets a assemblies proxy.
    /// </summary>
    [ConfigExclude]
    public AssembliesProxy AssembliesProxy
    {
      get { return assembliesProxy; }
      set { assembliesProxy = value; }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="AssemblySourceReferenceInfo">AssemblySourceReferenceInfo</see>
    /// </summary>
    public AssemblySourceReferenceInfo()
    {
      // Fixed names identify this single reference document.
      Name = "AssemblySourceReference";
      ComponentName = "AssemblySourceReference";
      // Url starts as null until the folder location is assigned.
      url = null;
    }

    /// <summary>
    /// Gets and sets the url to the folder of the assemblies.
    /// </summary>
    public string Url
    {
      get { return url; }
      // The value is passed through Intern before it is stored, like the other string settings of
      // these models.
      set { url = Intern(value); }
    }

    /// <summary>
    /// Copies the <see cref="AssemblySourceReferenceInfo">AssemblySourceReferenceInfo</see>
    /// </summary>
    /// <returns>Copy of the <see cref="AssemblySourceReferenceInfo">AssemblySourceReferenceInfo</see></returns>
    public AssemblySourceReferenceInfo Clone()
    {
      return (AssemblySourceReferenceInfo)base.Clone();
    }
  }
}
