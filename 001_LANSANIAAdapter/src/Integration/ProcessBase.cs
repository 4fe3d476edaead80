using LANSANIA.Adapter.Integration.Resources;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all process components. The server runs a process by calling
	/// <see cref="Execute"/> with the name of one of its integration methods, usually "Start".
	/// </summary>
	public abstract class ProcessBase : ComponentBase
	{
		/// <summary>
		/// Instantiates the process.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the process.</param>
		protected ProcessBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IProcessContext Context
		{
			get
			{
				return base.Context as IProcessContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the process.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// The default integration method of a process.
		/// </summary>
		public abstract void Start();

		/// <summary>
		/// Runs an integration method of the process through its process integration method contexts.
		/// </summary>
		/// <param name="methodName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the call.</param>
		/// <returns>The result of the integration method.</returns>
		public virtual object Execute(string methodName, object[] parameters)
		{
			IProcessIntegrationMethodContexts contexts = ((IProcessContext)GetContext()).ProcessIntegrationMethodContexts;
			IProcessIntegrationMethodContext context = contexts[methodName];
			if (context == null)
			{
				throw new OperationNotSupportedException(methodName, Resource_OperationNotSupportedException_IntegrationMethod.GetString(Name, methodName));
			}

			return context.Invoke(this, contexts, parameters);
		}
	}
}
