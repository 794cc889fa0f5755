/*
 * Shares the channel and parameter seeding among the 12B2 event classes: each subclass calls
 * GetParams here for a record holding only the channel, then fills its own function and fields,
 * and uses CheckDuration inside its IsValid.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    public abstract class Device12B2EventBase : IDevice12B2Event
    {
        public abstract Device12B2EventType EventType { get; }

        /// <summary>
        /// The event trigger channel
        /// </summary>
        public Channel12B2 Channel { get; set; }

        /// <summary>
        /// Returns event parameters
        /// </summary>
        /// <returns>Event parameters</returns>
        public virtual Device12B2EventParams GetParams()
        {
            return new Device12B2EventParams { Channel = (byte)this.Channel };
        }

        /// <summary>
        /// Checks whether a timespan of at least a minute has 0 or 59 seconds and is not over the maxMinutes
        /// </summary>
        /// <param name="duration">the duration</param>
        /// <param name="maxMinutes">maximum number of minutes</param>
        /// <returns>true if valid</returns>
        public bool CheckDuration(TimeSpan duration, int maxMinutes)
        {
            // Anything under a minute passes unchecked; at a minute or more the total must not
            // exceed maxMinutes and the seconds part must be 0 or 59, so with 90 minutes, 1:59
            // passes while 1:30 and 91:00 fail.
            if (duration.TotalMinutes >= 1)
            {
                if (duration.TotalMinutes > maxMinutes || (duration.Seconds != 0 && duration.Seconds != 59))
                {
                    return false;
                }
            }

            return true;
        }

        public abstract bool IsValid(ILogger logger = null);
    }
}
