/*
 * Declares six server states numbered from zero, so Disconnected is the default value.
 */
namespace LANSANIA.Systray
{
    public enum ServerState { Disconnected, Connected, Running, Paused, Stopped, Stopping }
}
