/*
 * Gives the current UTC time as whole seconds since the Unix epoch.
 */
using System;

namespace OBMENO_HobA_Assistent.Konstrukte
{
    public class UnixTimestamp
    {
        /// <summary>
        /// Sekunden seit dem 1.1.1970 UTC
        /// </summary>
        public long GetCurrentUnixTimestampInSeconds()
        {
            // The cast drops the fraction, so 5.9 s gives 5.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
