/*
 * Base for proxies that each wrap one ElementBase model and pass by reference across application
 * domains.
 */
using System;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	public abstract class ElementProxyBase : MarshalByRefObject
	{
    protected ElementBase elementBase;

    protected ElementProxyBase(ElementBase elementBase)
    {
      this.elementBase = elementBase;
    }

    public string Name
    {
      get
      {
        return elementBase.Name;
      }
    }
		/// <summary>
		/// A null lease gives this remoting object an unlimited lifetime.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
