/*
 * Configuration models for references to collaborations. CollaborationReferenceInfos is a document
 * collection named Collaborations, with typed add, index lookup and name lookup.
 * CollaborationReferenceInfo holds one reference: an enabled flag, a collaboration name, and child
 * binding and mapping collections. Each reference also carries runtime members marked
 * ConfigExclude: the AppDomain, the channel url, an expiration date and the collaboration's
 * settings model. Configured strings, Url and the child collections go through Intern in their
 * setters; the other runtime members are stored as given.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
	public class CollaborationReferenceInfos : DocumentCollectionBase
	{
		public CollaborationReferenceInfos()
      : base("Collaborations")
		{
		}

		public void Add(CollaborationReferenceInfo collaborationReferenceInfo)
		{
			base.Add(collaborationReferenceInfo);
		}
	
		public CollaborationReferenceInfo this[int index]
		{
			get
			{
				return (CollaborationReferenceInfo)(base[index]);
			}
		}

		public CollaborationReferenceInfo this[string name]
		{
			get
			{
				// Looks the name up with FindDocumentWithName. A null result stays null through
				// the cast, but a document of another type makes the cast throw.
				return (CollaborationReferenceInfo)FindDocumentWithName(name);
			}
		}
		public CollaborationReferenceInfos Clone()
		{
			return (CollaborationReferenceInfos)base.Clone();
		}
	}

  [Serializable]
  public class CollaborationReferenceInfo : DocumentBase
  {
    private bool enabled;
    private string collaborationName;
    private BindingInfos bindingInfos;
    private MappingInfos mappingInfos;
    // Runtime state of a loaded collaboration, kept out of the configuration; an AppDomain
    // cannot be serialized.
    [NonSerialized]
    private AppDomain appDomain;
    private string url;
    private DateTime expirationDate;
    private CollaborationInfo collaborationInfo;

    public CollaborationReferenceInfo()
    {
      // A new reference starts enabled and has no collaboration name. Its child collections are
      // created and parented here, so they exist before any configuration is applied.
      enabled             = true;
      collaborationName   = null;
      bindingInfos        = new BindingInfos();
      bindingInfos.SetParent(this);
      mappingInfos        = new MappingInfos();
      mappingInfos.SetParent(this);
    }
    public bool Enabled
    {
      get
      {
        return enabled;
      }
      set
      {
        enabled = value;
      }
    }
    public string CollaborationName
    {
      get
      {
        return collaborationName;
      }
      set
      {
        collaborationName = Intern(value);
      }
    }
    public BindingInfos BindingInfos
    {
      get
      {
        return bindingInfos;
      }
      set
      {
        bindingInfos = (BindingInfos)Intern(value);
      }
    }
    public MappingInfos MappingInfos
    {
      get
      {
        return mappingInfos;
      }
      set
      {
        mappingInfos = (MappingInfos)Intern(value);
      }
    }

    /// <summary>
    /// The domain the collaboration server runs in.
    /// </summary>
    [ConfigExclude]
    public AppDomain AppDomain
    {
      get { return appDomain; }
      set { appDomain = value; }
    }
    /// <summary>
    /// The url of the collaboration server's channel.
    /// </summary>
    [ConfigExclude]
    public string Url
    {
      get { return url; }
      set { url = Intern(value); }
    }
    /// <summary>
    /// Runtime-only, like AppDomain and Url; ConfigExclude marks it as outside the stored
    /// configuration.
    /// </summary>
    [ConfigExclude]
    public DateTime ExpirationDate
    {
      get { return expirationDate; }
      set { expirationDate = value; }
    }
    /// <summary>
    /// The collaboration's settings model, as a client last read it.
    /// </summary>
    [ConfigExclude]
    public CollaborationInfo CollaborationInfo
    {
      get { return collaborationInfo; }
      set { collaborationInfo = value; }
    }

    /// <summary>
    /// Casts the base Clone result, so callers get a CollaborationReferenceInfo without casting.
    /// </summary>
    public CollaborationReferenceInfo Clone()
    {
      return (CollaborationReferenceInfo)base.Clone();
    }
  }
}
