/*
 * Gives a process its ProcessExcecutionHint (Run, Suspend or Abort), a call to report progress, a
 * ReadyToSuspend signal, its process method contexts and the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IProcessContext : IContext
	{
		#region Methods
		ProcessExcecutionHint GetExecutionHint();
		void SetExecutionProgress(ProcessExecutionProgress processExecutionProgress);
		void ReadyToSuspend();
		#endregion

		#region Properties
		IProcessIntegrationMethodContexts ProcessIntegrationMethodContexts { get; }
		ICollaborationContext CollaborationContext { get; }
		#endregion
	}
}
