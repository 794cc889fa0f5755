/*
 * Converts between .NET Guid and Java UUID by passing the default hyphenated string form of one to
 * the other's parser.
 */
using System;

namespace GarlaVia.Android
{
    public static class GuidExtensions
    {
        public static Java.Util.UUID ToUUID(this Guid guid)
        {
            return Java.Util.UUID.FromString(guid.ToString());
        }

        public static bool MatchesUUID(this Guid uuid, Java.Util.UUID other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Compares parsed Guid values rather than strings, so letter case in the UUID text
            // cannot cause a mismatch.
            return uuid == Guid.Parse(other.ToString());
        }

        public static Guid ToGuid(this Java.Util.UUID uuid)
        {
            return Guid.Parse(uuid.ToString());
        }
    }
}
