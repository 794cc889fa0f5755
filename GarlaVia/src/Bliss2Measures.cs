/*
 * Holds one thermostat measurement record in which every field may be missing, so several partial
 * records can be combined into a complete one. CanBeMerged decides whether two records are close
 * enough in time and share no field. UpdateFrom then copies the fields the other record has, and
 * IsCompleted and IsEmpty report how much is filled in. Records go to and from JSON through the
 * extension methods.
 */
using System;
using Newtonsoft.Json;

namespace GarlaVia
{
    /// <summary>
    /// Indicate the updataded fields from last updated record to better performance in database.
    /// Fields not supersed by last reaad type to not updated (Length = 0)
    /// </summary>
    public class Bliss2Measures
    {
        public Bliss2Measures()
        {

        }

        /// <summary>
        /// Copies every field, including Timestamp, which UpdateFrom does not touch.
        /// </summary>
        public Bliss2Measures(Bliss2Measures other)
        {
            this.Timestamp = other.Timestamp;
            this.Version = other.Version;
            this.Temperature = other.Temperature;
            this.Humidity = other.Humidity;
            this.WifiLevel = other.WifiLevel;
            this.BatteryLevel = other.BatteryLevel;
            this.Mode = other.Mode;
            this.Status = other.Status;
            this.SetPoint = other.SetPoint;
        }

        public DateTime? Timestamp { get; set; }
        public int? Version { get; set; }
        public Bliss2Temperature? Temperature { get; set; }
        public int? Humidity { get; set; }
        public int? WifiLevel { get; set; }
        public int? BatteryLevel { get; set; }
        public Bliss2Mode? Mode { get; set; }
        public string Status { get; set; }
        public Bliss2Temperature? SetPoint { get; set; }

        public static Bliss2Measures Deserialize(string json)
        {
            return Bliss2MeasuresExtensions.Deserialize(json);
        }

        /// <summary>
        /// Only fields present in other overwrite this record, and missing ones keep their current
        /// value. Timestamp is never taken from other, so the merged record keeps its own time.
        /// </summary>
        public void UpdateFrom(Bliss2Measures other)
        {
            if (other.Version.HasValue) this.Version = other.Version;
            if (other.Temperature.HasValue) this.Temperature = other.Temperature;
            if (other.Humidity.HasValue) this.Humidity = other.Humidity;
            if (other.WifiLevel.HasValue) this.WifiLevel = other.WifiLevel;
            if (other.BatteryLevel.HasValue) this.BatteryLevel = other.BatteryLevel;
            if (other.Mode.HasValue) this.Mode = other.Mode;
            if (other.Status != null) this.Status = other.Status;
            if (other.SetPoint.HasValue) this.SetPoint = other.SetPoint;
        }

        [JsonIgnore]
        public bool IsCompleted
        {
            get
            {
                // Timestamp is required here but Version is not, so a record without a version can
                // still be complete.
                return
                    this.Timestamp.HasValue &&
                    this.Temperature.HasValue &&
                    this.Humidity.HasValue &&
                    this.WifiLevel.HasValue &&
                    this.BatteryLevel.HasValue &&
                    this.Status != null &&
                    this.Mode.HasValue &&
                    this.SetPoint.HasValue;
            }
        }

        [JsonIgnore]
        public bool IsEmpty
        {
            get
            {
                // Timestamp and Version are ignored, so a record holding only those two counts as
                // empty.
                return
                    !this.Temperature.HasValue &&
                    !this.Humidity.HasValue &&
                    !this.WifiLevel.HasValue &&
                    !this.BatteryLevel.HasValue &&
                    this.Status == null &&
                    !this.Mode.HasValue &&
                    !this.SetPoint.HasValue;
            }
        }

        public override string ToString()
        {
            return $"[Bliss2Measures: Timestamp={Timestamp}, Version={Version}, Temperature={Temperature}, Humidity={Humidity}, WiFiLevel={WifiLevel}, BatteryLevel={BatteryLevel}, Mode={Mode}, Status={Status}, SetPoint={SetPoint}]";
        }

        /// <summary>
        /// tollerance is in milliseconds. Equal timestamps merge at once, even when both records
        /// carry the same fields; otherwise the records must be at most tollerance apart and share
        /// no field. For example, records 300 ms apart with tolerance 500, one holding temperature
        /// and the other humidity, give true; temperature in both gives false.
        /// </summary>
        public bool CanBeMerged(Bliss2Measures other, int tollerance)
        {
            if (!this.Timestamp.HasValue || !other.Timestamp.HasValue)
                throw new ArgumentNullException("Both object must have timestamp not null.");

            // equal timestamps
            if (this.Timestamp.Value == other.Timestamp.Value) return true;
            // tollerance on timestamps
            var timestampDistance = Math.Abs((this.Timestamp.Value - other.Timestamp.Value).TotalMilliseconds);
            if (timestampDistance > tollerance) return false;

            if (this.Version.HasValue && other.Version.HasValue) return false;
            if (this.Temperature.HasValue && other.Temperature.HasValue) return false;
            if (this.Humidity.HasValue && other.Humidity.HasValue) return false;
            if (this.WifiLevel.HasValue && other.WifiLevel.HasValue) return false;
            if (this.BatteryLevel.HasValue && other.BatteryLevel.HasValue) return false;
            if (this.Mode.HasValue && other.Mode.HasValue) return false;
            if (this.Status != null && other.Status != null) return false;
            if (this.SetPoint.HasValue && other.SetPoint.HasValue) return false;

            return true;
        }
    }

    public static class Bliss2MeasuresExtensions
    {
        /// <summary>
        /// Null in gives null out in both directions, and both directions use the shared
        /// DeviceSupport serializer settings.
        /// </summary>
        public static string Serialize(this Bliss2Measures blissSettings)
        {
            if (blissSettings == null)
                return null;

            return JsonConvert.SerializeObject(blissSettings, DeviceSupport.JsonSerializerSettings);
        }

        public static Bliss2Measures Deserialize(string json)
        {
            if (json == null)
                return null;

            return JsonConvert.DeserializeObject<Bliss2Measures>(json, DeviceSupport.JsonSerializerSettings);
        }
    }
}
