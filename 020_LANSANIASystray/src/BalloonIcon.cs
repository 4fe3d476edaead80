/*
 * Declares four icon values, where None is zero and therefore the default value.
 */
namespace LANSANIA.Systray
{
    public enum BalloonIcon { None, Info, Warning, Error }
}
