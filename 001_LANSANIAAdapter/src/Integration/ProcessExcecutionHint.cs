/*
 * Run is 0, so an unset hint (NotSet, the default) reads as Run.
 */
namespace LANSANIA.Adapter.Integration
{
	public enum ProcessExcecutionHint
	{
		Run,
		Execute = Run,
		Resume = Run,
		NotSet = Run,
		Suspend,
		Pause = Suspend,
		Abort,
		Terminate = Abort,
		Stop = Abort,
	}
}
