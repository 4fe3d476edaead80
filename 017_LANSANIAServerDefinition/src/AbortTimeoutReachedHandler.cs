/*
 * Signature of a callback that takes no arguments and answers with a bool.
 */
namespace LANSANIA.Server.Definition
{
  public delegate bool AbortTimeoutReachedHandler();
}
