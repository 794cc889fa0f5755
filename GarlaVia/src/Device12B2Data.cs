/*
 * Holds the settings of the 12B2 Bluetooth timer: plant and key descriptors, location, timezone,
 * and daily, weekly and yearly event lists. IsValid checks the timezone offset first, then the
 * fields the chosen location type requires, then the size and each entry of every event list,
 * logging the first failure. The settings round-trip as JSON through Serialize and the two
 * Deserialize overloads, which return a default instance when there is nothing to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarlaVia;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace GarlaVia
{
	
	public class Device12B2Data : DeviceNfc, IDeviceData
	{
		/// <summary>
		/// Upper bounds that IsValid checks on each event list.
		/// </summary>
		public const int MAX_WEEKLY_EVENTS = 60;
		public const int MAX_YEARLY_EVENTS = 20;
		public const int MAX_DAILY_EVENTS = 20;

		public string DeviceHandle { get; set; }
		public string HardwareAddress { get; set; }
		public PlantDevice[] Actuators { get; set; }
		public PlantDevice[] Inputs { get; set; }
		public PlantKey[] Keys { get; set; }
		public bool IsPinEnabled { get; set; }
		public double? SyncOffset { get; set; }
		public TimezoneType Timezone { get; set; }
		/// <summary>
		/// Event lists start empty, so IsValid can count them on a fresh instance.
		/// </summary>
		public IEnumerable<Device12B2DailyEvent> DailyEvents { get; set; } = Enumerable.Empty<Device12B2DailyEvent>();
		public IEnumerable<Device12B2WeeklyEvent> WeeklyEvents { get; set; } = Enumerable.Empty<Device12B2WeeklyEvent>();
		public IEnumerable<Device12B2YearlyEvent> YearlyEvents { get; set; } = Enumerable.Empty<Device12B2YearlyEvent>();



		public CoordinateType			LocationType { get; set; }	// Latlon or zip code
		public int?						Latitude { get; set; }
		public int?						Longitude { get; set; }
		public float?						TimezoneOffset { get; set; } // hours
		public CountryType?				Country { get; set; }
		public string					ZipCode { get; set; } = null;
		public string					CityState { get; set; } = null; // Humanized name (fr: région, pt: estado, uk: County)
		public string					City { get; set; } = null; // Humanized name

		public override bool IsValid(ILogger logger = null)
		{
			// Checked for every location type. Both bounds are exclusive, so -11 and 12 fail while
			// -10.5 and 11.5 pass.
			if (TimezoneOffset != null && (TimezoneOffset <= -11 || TimezoneOffset >= 12))
			{
				logger?.LogWarning("12B2 invalid timezone offset: {TimezoneOffset}", TimezoneOffset);
				return false;
			}

			switch (LocationType)
			{
				case CoordinateType.LatLng:
					// A coordinate location needs all three values; longitude must lie in
					// -179..179 and latitude in -55..75, both inclusive.
					if (Latitude == null || Longitude == null || TimezoneOffset == null)
					{
						logger?.LogWarning("12B2 timezone offset does not have value.");
						return false;
					}
					if (Longitude.Value < -179 || Longitude.Value > 179)
					{
						logger?.LogWarning("12B2 invalid lon: {Lat} {Lon}", Latitude, Longitude);
						return false;
					}
					if (Latitude.Value < -55 || Latitude.Value > 75)
					{
						logger?.LogWarning("12B2 invalid lat: {Lat} {Lon}", Latitude, Longitude);
						return false;
					}
					break;
				case CoordinateType.ZipCode:
					// A zip-code location needs a state and city for the USA, a city for Mexico,
					// and a zip code of at least two characters for any other country.
					if (Country == null)
					{
						logger?.LogWarning("12B2 country is missing");
						return false;
					}
					else if (Country == CountryType.Usa)
					{
						if (String.IsNullOrEmpty(CityState) || String.IsNullOrEmpty(City))
						{
							logger?.LogWarning("12B2 USA country is missing city and State");
							return false;
						}
					}
					else if (Country == CountryType.Mexico)
					{
						if (String.IsNullOrEmpty(City))
						{
							logger?.LogWarning("12B2 MEX country is missing city");
							return false;
						}
					}
					else
					{
						if (ZipCode == null || ZipCode.Length < 2)
						{
							logger?.LogWarning("12B2 Zip code invalid.");
							return false;
						}
					}
					break;
			}


			// Count() walks the whole sequence, and any event failing its own IsValid fails the
			// whole settings object.
			if (WeeklyEvents.Count() > MAX_WEEKLY_EVENTS || WeeklyEvents.Any(e => !e.IsValid(logger)))
			{
				logger?.LogWarning("12B2 invalid weekly events");
				return false;
			}
			if (YearlyEvents.Count() > MAX_YEARLY_EVENTS || YearlyEvents.Any(e => !e.IsValid(logger)))
			{
				logger?.LogWarning("12B2 invalid yearly events");
				return false;
			}
			if (DailyEvents.Count() > MAX_DAILY_EVENTS || DailyEvents.Any(e => !e.IsValid(logger)))
			{
				logger?.LogWarning("12B2 invalid daily events");
				return false;
			}
			return true;
		}


		public string Serialize()
		{
			return JsonSupport.Serialize(this, false);
		}

		public static bool IsValidAdv(string deviceTag, int deviceFirmwareVersion, int gatewayFirmwareVersion, byte[] data)
		{
			return true;
		}

		public static Device12B2Data Deserialize(string json)
		{
			// A null or empty string gives default settings instead of reaching the JSON parser.
			if (String.IsNullOrEmpty(json))
				return new Device12B2Data();

			return JsonConvert.DeserializeObject<Device12B2Data>(json);
		}

		public static Device12B2Data Deserialize(IDevice device)
		{
			if (device == null)
				throw new ArgumentNullException("device");

			// A device with no stored configuration also gives default settings, while a null
			// device throws.
			if (device.Configuration == null)
				return new Device12B2Data();
			
			return Deserialize(device.Configuration);
		}
	}
}
