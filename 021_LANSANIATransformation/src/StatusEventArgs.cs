/*
 * Event data for progress reports: a status text plus a maximum and a current count, for example 3
 * of 10. The parameterless constructor leaves null and zeros.
 */
using System;


namespace LANSANIA.Transformation
{
    public class StatusEventArgs : EventArgs
    {
        public string StatusText;
        public int MaxStatusCount;
        public int CurrentStatusCount;

        public StatusEventArgs() { }

        public StatusEventArgs(string statusText, int maxStatusCount, int currentStatusCount)
        {
            StatusText = statusText;
            MaxStatusCount = maxStatusCount;
            CurrentStatusCount = currentStatusCount;
        }

    }
}
