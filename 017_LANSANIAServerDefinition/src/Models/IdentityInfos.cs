/*
 * Typed collection of IdentityInfo documents on DocumentCollectionBase, constructed with the name
 * "Identities". Add, both indexers and Clone delegate to the base and cast, and a null from the
 * name lookup passes through as null.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// Strong typed collection
	/// </summary>
	[Serializable()]
	public class IdentityInfos : DocumentCollectionBase 
	{
		public IdentityInfos() : base ("Identities") 
		{ 
		}

		public void Add(IdentityInfo identityInfo) 
		{
			base.Add(identityInfo);
		}

		public IdentityInfo this[int index]  
		{
			get  
			{
				return (IdentityInfo)base[index];
			}
		}

		public IdentityInfo this[string name]  
		{
			get  
			{
				return (IdentityInfo)this.FindDocumentWithName(name);
			}
		}

		public new IdentityInfos Clone()
		{
			return (IdentityInfos)base.Clone();
		}
	}
}
