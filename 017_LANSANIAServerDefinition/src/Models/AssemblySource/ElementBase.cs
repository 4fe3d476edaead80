using System;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	/// <summary>
	/// Base class for all assembly-source models/infos
	/// </summary>
	[Serializable]
	public abstract class ElementBase : NamedConfigurationModelBase
	{
		object proxy;

		#region Constructs

		/// <summary>
		/// Protected to prohibit using the base class directly
		/// </summary>
		protected ElementBase() : base()
		{
			InitProxy();
		}
		protected ElementBase(string typeCaption) :
			base(typeCaption)
		{
			InitProxy();
		}
		#endregion
		/// <summary>
		/// Initiate the corresponding proxy
		/// </summary>
		private void InitProxy()
		{
			Type proxyType;
			string proxyTypeName;

			// The proxy type name is the runtime type name with every "Info" removed; for example
			// AssemblyComponentInfo gives AssemblyComponentProxy.
			proxyTypeName = GetTypeName().Replace("Info", string.Empty);

			// If the proxy aren't already instantiated
			if( proxy == null )
			{
				// Type.GetType with a name that has no assembly part looks only in the calling
				// assembly and mscorlib; when the type is not found, Proxy stays null.
				proxyType = Type.GetType("LANSANIA.Server.Definition.Models.AssemblySource.Proxies." + proxyTypeName + "Proxy");

				if (proxyType != null)
				{
					// The proxy type needs a constructor that takes this element.
					proxy = Activator.CreateInstance(proxyType, new object[] { this });
				}
			}
		}

		[ConfigExclude]
		public object Proxy
		{
			get
			{
				return proxy;
			}
		}
 		public new ElementBase Clone()
		{
			return (ElementBase)base.Clone();
		}
	}
}
