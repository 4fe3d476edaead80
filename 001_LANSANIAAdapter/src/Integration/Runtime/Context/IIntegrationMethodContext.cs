/*
 * Context of one callable method: its parameter contexts, owning method component,
 * OperationSemanticsFlag, and Invoke, which runs it on a component with arguments.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	public interface IIntegrationMethodContext : IContext
	{
		IIntegrationParameterContexts IntegrationParameterContexts { get; }
		IMethodComponentContext MethodComponentContext { get; }
		OperationSemanticsFlag OperationSemantics { get; }
		object Invoke(ComponentBase componentBase, IIntegrationMethodContexts integrationMethodContexts, params object[] parameters);
	}
}
