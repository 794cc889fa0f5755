using System;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="Season"/> enumeration.
    /// </summary>
    public static class SeasonExtensions
    {
        /// <summary>
        /// Converts a <see cref="Season"/> to a <see cref="Bliss2Season"/>.
        /// </summary>
        /// <param name="season">The season.</param>
        /// <returns></returns>
        public static Bliss2Season ToBlissSeason(this Season season)
        {
            switch (season) {
                case Season.Winter:
                    return Bliss2Season.Winter;
                case Season.Summer:
                    return Bliss2Season.Summer;
                default:
                    throw new ApplicationException($"Season {season} not handled.");
            }
        }
    }
}
