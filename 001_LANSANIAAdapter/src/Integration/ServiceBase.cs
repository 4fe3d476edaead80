using LANSANIA.Adapter.Integration.Resources;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Summary for Service
	/// </summary>
	public abstract class ServiceBase : MethodComponentBase
	{
		#region constructor
		/// <summary>
		/// ctor.
		/// </summary>
		protected ServiceBase( PersistentComponentBase parent ) : base (parent)
		{
		}
		#endregion

	
		#region properties

		/// <summary>
		/// Context
		/// </summary>
		public IServiceContext Context
		{
			get
			{
				// Yields null rather than throwing when the inherited context is not an
				// IServiceContext, so callers must check for null.
				return base.Context as IServiceContext;
			}
		}

		/// <summary>
		/// Parent
		/// </summary>
		public PersistentComponentBase Parent
		{
			get
			{
				// Yields null when the inherited parent is not a PersistentComponentBase.
				return base.Parent as PersistentComponentBase;
			}
		}


		#endregion

		#region methods

		/// <summary>
		/// Service ausführen - kleiner Wrapper-Methode für COM-Hosts
		/// </summary>
		public virtual object Execute(string serviceName, params object[] parameters)
		{
			// Nothing is checked here; the name and arguments go to Invoke unchanged.
			object result = Invoke(serviceName, parameters);

			return result;
		}



		#endregion
	}
}
