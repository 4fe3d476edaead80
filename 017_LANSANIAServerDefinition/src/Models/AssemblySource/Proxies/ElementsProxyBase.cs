/*
 * Base for collection proxies that are passed by reference across application domains. It wraps an
 * element collection and offers Count and Contains. Its protected indexers return the raw model
 * objects, which subclasses turn into proxies. The nested enumerator walks the same collection but
 * yields each element's Proxy in place of the element.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	public abstract class ElementsProxyBase : MarshalByRefObject
	{
		ElementCollectionBase elementCollectionBase;

		protected ElementsProxyBase(ElementCollectionBase elementCollectionBase)
		{
			this.elementCollectionBase = elementCollectionBase;
		}

    public bool Contains(string name)
    {
      // True when the name lookup returns a non-null element. The method depends entirely on the
      // string indexer below.
      return this[name] != null;
    }
    public int Count
    {
      get
      {
        return elementCollectionBase.Count;
      }
    }
    protected object this[int index]
    {
      get
      {
        return elementCollectionBase[index];
      }
    }
    protected object this[string name]
    {
      get
      {
        // Requires the wrapped collection to be a NamedConfigurationModelCollectionBase; any other
        // collection type makes this cast throw InvalidCastException.
        return ((NamedConfigurationModelCollectionBase)elementCollectionBase).FindDocumentWithName(name);
      }
    }
		/// <summary>
		/// A null lease keeps the collection proxy alive without lease expiry.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
  	public abstract class ElementsProxyBaseEnumerator : MarshalByRefObject, System.Collections.IEnumerator
	  {
      private ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator aisDocumentCollectionEnumerator;

      internal ElementsProxyBaseEnumerator(ElementCollectionBase elementCollectionBase)
      {
        aisDocumentCollectionEnumerator = new ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator(elementCollectionBase);
      }
      public void Reset()
      {
        aisDocumentCollectionEnumerator.Reset();
      }

		  public object Current 
		  {
			  get
			  {
				  // Returns the current element's Proxy, not the element. An element whose proxy
				  // type was not found yields null.
				  return (aisDocumentCollectionEnumerator.Current as ElementBase).Proxy;
			  }
		  }

		  public bool MoveNext() 
		  {
        return aisDocumentCollectionEnumerator.MoveNext();
		  }
	  }
	}
}
