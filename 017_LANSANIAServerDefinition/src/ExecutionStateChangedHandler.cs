/*
 * Callback signature that reports a named item entering a new execution state.
 */
namespace LANSANIA.Server.Definition
{
  public delegate void ExecutionStateChangedHandler( string name, ExecutionState executionState );
}
