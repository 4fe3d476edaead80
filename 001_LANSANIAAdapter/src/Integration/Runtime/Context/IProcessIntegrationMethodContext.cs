/*
 * Process method context that adds whether the method can run by schedule or web service, whether
 * it is exposed as one, and the thread ApartmentState to run it in. Its enumerator narrows Current
 * once more.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;
	using System.Threading;

	public interface IProcessIntegrationMethodContext : IIntegrationMethodContext, IContext
	{
		bool ExecutableViaSchedule { get; }
		bool ExecutableViaWebService { get; }
		bool ExposeViaWebService { get; }
		ApartmentState ExecutionApartmentState { get; }
	}

	public interface IProcessIntegrationMethodContextEnumerator : IIntegrationMethodContextEnumerator, IEnumerator
	{
		new IProcessIntegrationMethodContext Current { get; }
	}
}
