using LANSANIA.Adapter.Integration.Resources;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// The base class for all components that expose integration methods, such as queries,
	/// journals, services, reportlets, reports and functoids.
	/// </summary>
	public abstract class MethodComponentBase : ComponentBase
	{
		/// <summary>
		/// Initializes the component instance.
		/// </summary>
		/// <param name="parent">The parent component.</param>
		protected MethodComponentBase(ComponentBase parent)
			: base(parent)
		{}

		/// <summary>
		/// Invokes an integration method of this component through the integration method
		/// contexts of its context, so predefined and dynamic methods are resolved the same way
		/// as ordinary ones.
		/// </summary>
		/// <param name="integrationMethodName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the call.</param>
		/// <returns>The result of the integration method.</returns>
		protected object Invoke(string integrationMethodName, object[] parameters)
		{
			IIntegrationMethodContexts integrationMethodContexts = ((IMethodComponentContext)GetContext()).IntegrationMethodContexts;
			IIntegrationMethodContext integrationMethodContext = integrationMethodContexts[integrationMethodName];
			if (integrationMethodContext == null)
			{
				throw new OperationNotSupportedException(integrationMethodName, Resource_OperationNotSupportedException_IntegrationMethod.GetString(Name, integrationMethodName));
			}

			return integrationMethodContext.Invoke(this, integrationMethodContexts, parameters);
		}
	}
}
