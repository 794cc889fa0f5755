/*
 * Builds and parses the NFC configuration block of 12A1 and 12A2 timer relays. Serialize starts
 * from the base class's buffer and resolves North American cities to coordinates. It then writes
 * the location, timezone, holiday period and a variable-length list of 4-byte timer steps from
 * offset 22, and last stamps a CRC16 at offset 2. Deserialize reads the same layout back, splits
 * the steps into astronomical, clock and pulse events, and maps coordinates back to a known city
 * when one matches. Both sides treat 16 in byte 10 as "no country, use coordinates".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
	public class Device12AxSerializer : DeviceNfcTalvetorSerializer
	{
		public override bool CheckTag(string tag) => tag == "12A1" || tag == "12A2";
		public override int InfoOffset { get; } = 0;
		public override int ReadOffset { get; } = 32;
		public override int WriteOffset { get; } = 256;
		public override int ConfigSize { get; } = 222;
		/// <summary>
		/// Fixed part of the block, up to and including the step count at byte 21; Deserialize
		/// rejects anything shorter.
		/// </summary>
		private int MinConfigSize = 22;

		public override byte[]	Serialize(DeviceNfc data, NfcCommand? command, string pin, byte[] startingBuffer = null, bool toWriteRepresentation = false, bool toInnerRepresentation = false, ILogger logger = null)
		{

			if (data as Device12AxData == null)
				throw new ArgumentNullException("Data to serialize is not an instance of Device12AxData.");

			if (command == null)
				throw new ArgumentNullException("command");

			var castedData = data as Device12AxData;

			if (!castedData.IsValid())
				throw new InvalidOperationException("Device12AxData is not valid.");

			byte[] buffer = base.Serialize(data, command, pin, startingBuffer); // Do not forward logger


			CoordinateType locationType = castedData.LocationType;
			int? lat = castedData.Latitude;
			int? lon = castedData.Longitude;
			CountryType? country = castedData.Country;
			float? tzoffset = castedData.TimezoneOffset;

			// For these countries the city is turned into its coordinates and timezone. The
			// country is cleared so byte 10 is written as 16, which Deserialize reads as a
			// coordinate location.
			if (castedData.Country == CountryType.Usa || castedData.Country == CountryType.Mexico || castedData.Country == CountryType.Canada)
			{
				// LATLNG
				CityInfo city = DeviceGeoUtilities.GetCityByName((CountryType)castedData.Country, castedData.CityState, castedData.City);
				locationType = CoordinateType.LatLng;
				lat = city.Latitude;
				lon = city.Longitude;
				tzoffset = city.TimezoneOffset;
				country = null;
			}

			// An UpdateCalendar buffer keeps the base layout and size; only the CRC below is
			// refreshed.
			if (command != NfcCommand.UpdateCalendar)
			{
				// Recompute size
				List<TimerStep> steps = ComputeSteps(castedData);

				// One 4-byte record follows the 22-byte fixed part for each step, so 3 steps give
				// a 34-byte buffer.
				int configSize = 22 + steps.Count * 4;
				Array.Resize(ref buffer, configSize);

				buffer[10] = (byte)(country.HasValue ? (byte)country : (byte)16);

				if (locationType == CoordinateType.LatLng)
				{
					buffer[11] = 100;
				}
				else
				{
					int zip;
					// Other countries store the first two zip digits, so "75012" becomes 75; if
					// those digits are not numeric, the byte is left as it was.
					if (castedData.Country != CountryType.UnitedKingdom && castedData.ZipCode != null && castedData.ZipCode.Length >= 2)
					{
						if (int.TryParse(castedData.ZipCode.Substring(0, 2), out zip))
							buffer[11] = (byte)zip;
					}
					else
					{ // UK
						// The UK stores the position of the code in the mapping table, matched
						// against the first element of each entry.
						int index = Array.FindIndex(DeviceGeoUtilities.UkPostalCodeMapping, a => a[0] == castedData.ZipCode);
						if (index != -1)
							buffer[11] = (byte)index; // If zip code is not found, then simply do nothing...
					}
				}

				// Stored in tenths of an hour, and a negative offset wraps in the byte cast: -5
				// gives -50, stored as 206, which Deserialize reads back as a signed byte to get
				// -5.0.
				buffer[12] = (byte)(int)((tzoffset ?? 0) * 10);

				BitUtils.PutInt16(lat ?? 0, buffer, 13);
				BitUtils.PutInt16(lon ?? 0, buffer, 15);

				if (castedData.Holiday != null)
				{
					buffer[17] = (byte)castedData.Holiday.MonthOff;
					buffer[18] = (byte)castedData.Holiday.DayOff;
					buffer[19] = (byte)castedData.Holiday.MonthOn;
					buffer[20] = (byte)castedData.Holiday.DayOn;
				}
				else
				{
					// Set an invalid holiday program
					buffer[17] = 1;
					// A day-off of 0 is what Deserialize treats as no holiday period.
					buffer[18] = 0;
					buffer[19] = 1;
					buffer[20] = 1;
				}

				buffer[21] = (byte)steps.Count;
				// Steps go in the order ComputeSteps returns them: astronomical, then clock, then
				// pulse.
				for (int i = 0; i < steps.Count; ++i)
				{
					var stepData = steps[i].GetData();
					Array.Copy(stepData, 0, buffer, 22 + i * 4, stepData.Length);
				}
			}

			// Computed over the finished buffer, so it must follow every write and the resize.
			BitUtils.PutInt16(BitUtils.CRC16(buffer), buffer, 2);

			return buffer;
		}

		public override DeviceNfc Deserialize(byte[] config, string tag = null, ILogger logger = null)
		{
			if (config.Length < MinConfigSize)
				throw new ArgumentNullException("config");

			var d = new Device12AxData();

			var flags = (NfcCommonFlags)config[1];
			d.FromNfcFlags(flags);

			byte country = config[10];

			// 16 marks a coordinate location, read from the same 16-bit fields at offsets 13 and
			// 15 that Serialize writes.
			if (country == 16)
			{
				d.LocationType = CoordinateType.LatLng;
				d.Country = null;
				d.ZipCode = null;

				d.Latitude = BitUtils.GetInt16(config, 13);
				d.Longitude = BitUtils.GetInt16(config, 15);
				d.TimezoneOffset = ((sbyte)config[12]) / 10.0f;
			}
			else
			{
				d.LocationType = CoordinateType.ZipCode;
				d.Latitude = null;
				d.Longitude = null;
				d.TimezoneOffset = null;
				d.Country = (CountryType)country;

				if (d.Country == CountryType.UnitedKingdom)
					d.ZipCode = DeviceGeoUtilities.UkPostalCodeMapping[config[11]][0];
				else
					d.ZipCode = config[11].ToString("D2");
			}

			var program = new HolidayProgram();
			program.MonthOff = config[17];
			program.DayOff = config[18];
			program.MonthOn = config[19];
			program.DayOn = config[20];
			// Any zero field, such as the day-off 0 that Serialize writes when there is no
			// holiday, yields no holiday period.
			if (program.DayOn == 0 || program.DayOff == 0 || program.MonthOn == 0 || program.MonthOff == 0) // Invalid holiday program.
				d.Holiday = null;
			else
				d.Holiday = program;

			// Capped at 50 steps, so the largest block is 22 + 50 × 4 = 222 bytes, which is the
			// ConfigSize.
			byte count = Math.Min(config[21], (byte)50);

			if (config.Length < MinConfigSize + count * 4)
				throw new ArgumentNullException("config");
			var steps = new List<TimerStep>();
			for (int i = 0; i < count; ++i)
				steps.Add(TimerStep.FromConfig(config, 22 + i * 4));

			// Whether the tag is 12A1 is passed to each split; a null or other tag counts as not
			// 12A1.
			d.AstroEvents = TimerStep.GetAstroEvents(steps, tag == "12A1").ToArray();
			d.ClockEvents = TimerStep.GetClockEvents(steps, tag == "12A1").ToArray();
			d.PulseEvents = TimerStep.GetPulseEvents(steps, tag == "12A1").ToArray();


			// When the coordinates match a known city, the result is switched to the city form
			// that Serialize accepts for North America. Latitude and Longitude stay set, and
			// ZipCode stays null.
			if (d.LocationType == CoordinateType.LatLng)
			{ // Retrieve zip code for given lat/lon
				int lat = (int)d.Latitude;
				int lon = (int)d.Longitude;

				CityInfo c = DeviceGeoUtilities.GetCityByLocation(lat, lon);
				if (c != null)
				{
					d.LocationType = CoordinateType.ZipCode;
					d.Country = c.Country;
					d.CityState = c.State;
					d.City = c.City;
					d.TimezoneOffset = null;
				}
			}

			return d;
		}


		/// <summary>
		/// The order here sets the order of the steps in the buffer.
		/// </summary>
		static List<TimerStep> ComputeSteps(Device12AxData data)
		{
			var steps = new List<TimerStep>();

			foreach (AstroEvent e in data.AstroEvents)
				steps.Add(new TimerStep(e));

			foreach (ClockEvent e in data.ClockEvents)
				steps.Add(new TimerStep(e));

			foreach (PulseEvent e in data.PulseEvents)
				steps.Add(new TimerStep(e));

			return steps;
		}

		public override DeviceNfc JsonToData(string config)
		{
			return JsonSupport.Deserialize<Device12AxData>(config);
		}

		/// <summary>
		/// Always UpdateProgram, whatever the data.
		/// </summary>
		public override NfcCommand GetNfcCommand(DeviceNfc data)
		{
			return NfcCommand.UpdateProgram;
		}
	}
}
