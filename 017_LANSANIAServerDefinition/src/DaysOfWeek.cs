/*
 * Days as bit flags that combine, e.g. Monday | Friday = 2 + 32 = 34.
 */
using System;

namespace LANSANIA.Server.Definition
{
  [Flags]
  public enum DaysOfWeek
  {
    Sunday = 1,
    Monday = 2,
    Tuesday = 4,
    Wednesday = 8,
    Thursday = 16,
    Friday = 32,
    Saturday = 64
  }
}
