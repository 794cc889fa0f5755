/*
 * Builds two fixed lookup tables once, when the static class is first used, and answers queries
 * against one of them by linear scan. UkPostalCodeMapping pairs UK postcode-area letters with a
 * town name. WellKnownCities holds North American cities with whole-degree coordinates and a UTC
 * offset in hours. GetCityByLocation and GetCityByName both walk WellKnownCities front to back
 * with FirstOrDefault, so table order decides which entry wins when several match, and both return
 * null when nothing matches. CityInfo is the immutable row type: every value is fixed by its
 * constructor, so a row handed to a caller cannot be altered through it.
 */
using System;
using System.Linq;

namespace GarlaVia {

    /// <summary>
    /// Contain geo-location related logic
    /// </summary>
    /// <remarks>
    /// Static classes are lazily loaded, the class will only be loaded into memory when used, but once its in memory it stays there until the AppDomain is unloaded.
    /// </remarks>
    public static class DeviceGeoUtilities {

        /// <summary>
        /// Because this is a const rather than a static readonly field, the value 16 is copied into
        /// every assembly that reads it when that assembly is compiled. If the number changes here,
        /// the callers keep the old value until they are rebuilt.
        /// </summary>
        public const int CountryManualValue = 16;

        /// <summary>
        /// Returns the first city whose stored latitude and longitude both equal the arguments
        /// exactly. There is no nearest-city search and no tolerance, so a caller holding
        /// fractional coordinates must reduce them to whole degrees first. How it rounds or
        /// truncates decides which row, if any, is hit. Country is not part of the test, so a
        /// coordinate pair shared across countries resolves to whichever row comes first in the
        /// table. The result is null when no row matches.
        /// </summary>
        public static CityInfo GetCityByLocation(int latitude, int longitude) {
            // FirstOrDefault stops at the first hit in array order. For example (42, -71) is
            // stored for Boston, Taunton and Providence; Boston is listed first, so Boston is
            // returned and the other two can never be reached by location. A query such as (31,
            // -87) matches no row, so the default for the reference type, null, comes back. Each
            // call is a full scan in the worst case, which is cheap at this table size.
            return WellKnownCities.FirstOrDefault(c => c.Latitude == latitude && c.Longitude == longitude);
        }

        /// <summary>
        /// Returns the first city whose country, state and city all match the arguments. It is the
        /// by-name counterpart of GetCityByLocation over the same array and has the same
        /// first-match and null-on-miss behaviour. Every Canadian and Mexican row stores a null
        /// state, so those cities are found only when the caller passes null for state. Passing a
        /// province or state name for them returns null.
        /// </summary>
        public static CityInfo GetCityByName(CountryType country, string state, string city) {
            // String == in C# compares ordinally and is case-sensitive, so "chicago" will not
            // match "Chicago". Any difference in spacing or accents also stops a match; for
            // example, the stored "Albany " ends in a space, so the query must too. Two nulls
            // compare equal, which is what lets the null state of non-US rows match a null
            // argument. When names repeat within a state, only the first such row in the array can
            // be returned.
            return WellKnownCities.FirstOrDefault(c => c.Country == country && c.State == state && c.City == city);
        }

        /// <summary>
        /// Each inner array is a pair: index 0 is the postcode area, one or two upper-case letters,
        /// and index 1 is the display name. Rows are in alphabetical order of area code. No lookup
        /// method is provided here, so callers read the pairs directly. A full postcode beginning
        /// "BA" starts with both "B" and "BA", so a prefix search must prefer the two-letter area
        /// to get Bath rather than Birmingham. Some names carry a literal "[1]" as part of the
        /// stored text. Readonly fixes only the outer array reference; the inner arrays and their
        /// strings slots can still be reassigned by any code holding the field.
        /// </summary>
        public static readonly string[][] UkPostalCodeMapping = {
            new[] { "AB", "Aberdeen" },                 
            new[] {"AL", "St Albans"},
            new[] {"B", "Birmingham"},
            new[] {"BA", "Bath"},
            new[] {"BB", "Blackburn"},
            new[] {"BD", "Bradford"},
            new[] {"BH", "Bournemouth"},
            new[] {"BL", "Bolton"},
            new[] {"BN", "Brighton"},
            new[] {"BR", "Bromley"},
            new[] {"BS", "Bristol"},
            new[] {"BT", "Northern Ireland"},
            new[] {"CA", "Carlisle"},
            new[] {"CB", "Cambridge"},
            new[] {"CF", "Cardiff"},
            new[] {"CH", "Chester"},
            new[] {"CM", "Chelmsford"},
            new[] {"CO", "Colchester"},
            new[] {"CR", "Croydon"},
            new[] {"CT", "Canterbury"},
            new[] {"CV", "Coventry"},
            new[] {"CW", "Crewe"},
            new[] {"DA", "Dartford"},
            new[] {"DD", "Dundee"},
            new[] {"DE", "Derby"},
            new[] {"DG", "Dumfries[1]"},
            new[] {"DH", "Durham"},
            new[] {"DL", "Darlington"},
            new[] {"DN", "Doncaster"},
            new[] {"DT", "Dorchester"},
            new[] {"DY", "Dudley"},
            new[] {"E", "London E"},
            new[] {"EC", "London EC"},
            new[] {"EH", "Edinburgh"},
            new[] {"EN", "Enfield"},
            new[] {"EX", "Exeter"},
            new[] {"FK", "Falkirk and Stirling"},
            new[] {"FY", "Blackpool[1]"},
            new[] {"G", "Glasgow"},
            new[] {"GL", "Gloucester"},
            new[] {"GU", "Guildford"},
            new[] {"HA", "Harrow"},
            new[] {"HD", "Huddersfield"},
            new[] {"HG", "Harrogate"},
            new[] {"HP", "Hemel Hempstead"},
            new[] {"HR", "Hereford"},
            new[] {"HS", "Outer Hebrides[1]"},
            new[] {"HU", "Hull"},
            new[] {"HX", "Halifax"},
            new[] {"IG", "Ilford[1]"},
            new[] {"IP", "Ipswich"},
            new[] {"IV", "Inverness"},
            new[] {"KA", "Kilmarnock"},
            new[] {"KT", "Kingston upon Thames"},
            new[] {"KW", "Kirkwall"},
            new[] {"KY", "Kirkcaldy"},
            new[] {"L", "Liverpool"},
            new[] {"LA", "Lancaster"},
            new[] {"LD", "Llandrindod Wells[1]"},
            new[] {"LE", "Leicester"},
            new[] {"LL", "Llandudno"},
            new[] {"LN", "Lincoln"},
            new[] {"LS", "Leeds"},
            new[] {"LU", "Luton"},
            new[] {"M", "Manchester"},
            new[] {"ME", "Rochester[1]"},
            new[] {"MK", "Milton Keynes"},
            new[] {"ML", "Motherwell"},
            new[] {"N", "London N"},
            new[] {"NE", "Newcastle upon Tyne"},
            new[] {"NG", "Nottingham"},
            new[] {"NN", "Northampton"},
            new[] {"NP", "Newport"},
            new[] {"NR", "Norwich"},
            new[] {"NW", "London NW"},
            new[] {"OL", "Oldham"},
            new[] {"OX", "Oxford"},
            new[] {"PA", "Paisley"},
            new[] {"PE", "Peterborough"},
            new[] {"PH", "Perth"},
            new[] {"PL", "Plymouth"},
            new[] {"PO", "Portsmouth"},
            new[] {"PR", "Preston"},
            new[] {"RG", "Reading"},
            new[] {"RH", "Redhill"},
            new[] {"RM", "Romford"},
            new[] {"S", "Sheffield"},
            new[] {"SA", "Swansea"},
            new[] {"SE", "London SE"},
            new[] {"SG", "Stevenage"},
            new[] {"SK", "Stockport"},
            new[] {"SL", "Slough"},
            new[] {"SM", "Sutton[1]"},
            new[] {"SN", "Swindon"},
            new[] {"SO", "Southampton"},
            new[] {"SP", "Salisbury[1]"},
            new[] {"SR", "Sunderland"},
            new[] {"SS", "Southend-on-Sea"},
            new[] {"ST", "Stoke-on-Trent"},
            new[] {"SW", "London SW"},
            new[] {"SY", "Shrewsbury"},
            new[] {"TA", "Taunton"},
            new[] {"TD", "Galashiels[1]"},
            new[] {"TF", "Telford"},
            new[] {"TN", "Tonbridge[1]"},
            new[] {"TQ", "Torquay"},
            new[] {"TR", "Truro"},
            new[] {"TS", "Cleveland[1]"},
            new[] {"TW", "Twickenham"},
            new[] {"UB", "Southall[1]"},
            new[] {"W", "London W"},
            new[] {"WA", "Warrington"},
            new[] {"WC", "London WC"},
            new[] {"WD", "Watford"},
            new[] {"WF", "Wakefield"},
            new[] {"WN", "Wigan"},
            new[] {"WR", "Worcester"},
            new[] {"WS", "Walsall"},
            new[] {"WV", "Wolverhampton"},
            new[] {"YO", "York"},
            new[] {"ZE", "Lerwick[1]"}
        };

        /// <summary>
        /// The rows are grouped by country: United States rows ordered by state, then Canadian and
        /// Mexican rows in alphabetical order of city, both with a null state. Latitude and
        /// longitude are whole degrees, with north positive and west negative, so every row here
        /// has a negative longitude. The last value is the offset from UTC in hours. Whole hours
        /// are the norm, with -3.5 as the fractional case, which is why it is a float. Both lookups
        /// take the first match, so moving a row can change which city a duplicate coordinate or
        /// name resolves to. Readonly does not stop the slots of this array from being replaced at
        /// run time.
        /// </summary>
        public static readonly CityInfo[] WellKnownCities = {
            new CityInfo(CountryType.Usa, "Alabama", "Mobile", 31, -88, -6f),
            new CityInfo(CountryType.Usa, "Alabama", "Huntsville", 35, -86, -6f),
            new CityInfo(CountryType.Usa, "Alabama", "Montgomery", 32, -86, -6f),
            new CityInfo(CountryType.Usa, "Alabama", "Auburn", 33, -85, -6f),
            new CityInfo(CountryType.Usa, "Alabama", "Birmingham", 33, -87, -6f),
            new CityInfo(CountryType.Usa, "Alaska", "Anchorage", 61, -150, -9f),
            new CityInfo(CountryType.Usa, "Arizona", "Yuma", 33, -114, -7f),
            new CityInfo(CountryType.Usa, "Arizona", "Flagstaff", 35, -112, -7f),
            new CityInfo(CountryType.Usa, "Arizona", "Phoenix", 33, -112, -7f),
            new CityInfo(CountryType.Usa, "Arizona", "Tucson", 32, -111, -7f),
            new CityInfo(CountryType.Usa, "Arkansas", "Texarkana", 33, -94, -6f),
            new CityInfo(CountryType.Usa, "Arkansas", "Littlerock", 35, -92, -6f),
            new CityInfo(CountryType.Usa, "Arkansas", "Jonesboro", 36, -91, -6f),
            new CityInfo(CountryType.Usa, "California", "Sacramento", 38, -121, -8f),
            new CityInfo(CountryType.Usa, "California", "Fresno", 37, -120, -8f),
            new CityInfo(CountryType.Usa, "California", "Los Angeles", 34, -118, -8f),
            new CityInfo(CountryType.Usa, "California", "San Diego", 32, -117, -8f),
            new CityInfo(CountryType.Usa, "California", "San Francisco", 38, -122, -8f),
            new CityInfo(CountryType.Usa, "Colorado", "Denver", 40, -105, -7f),
            new CityInfo(CountryType.Usa, "Colorado", "Aspen", 39, -107, -7f),
            new CityInfo(CountryType.Usa, "Colorado", "Grand Junction", 39, -108, -7f),
            new CityInfo(CountryType.Usa, "Colorado", "Breckenridge", 33, -99, -7f),
            new CityInfo(CountryType.Usa, "Colorado", "Colorado Springs", 39, -105, -7f),
            new CityInfo(CountryType.Usa, "Connecticut", "Danbury", 41, -73, -5f),
            new CityInfo(CountryType.Usa, "Connecticut", "New London", 41, -72, -5f),
            new CityInfo(CountryType.Usa, "Connecticut", "Hartford", 42, -73, -5f),
            new CityInfo(CountryType.Usa, "Delaware", "Wilmington", 39, -75, -5f),
            new CityInfo(CountryType.Usa, "District of Columbia", "Washington ", 38, -77, -5f),
            new CityInfo(CountryType.Usa, "Florida", "Tallahassee", 30, -84, -5f),
            new CityInfo(CountryType.Usa, "Florida", "Gainesville", 30, -82, -5f),
            new CityInfo(CountryType.Usa, "Florida", "Tampa", 28, -82, -5f),
            new CityInfo(CountryType.Usa, "Florida", "Jacksonville", 30, -82, -5f),
            new CityInfo(CountryType.Usa, "Florida", "Miami", 26, -80, -5f),
            new CityInfo(CountryType.Usa, "Georgia", "Columbus", 32, -85, -5f),
            new CityInfo(CountryType.Usa, "Georgia", "Macon", 33, -84, -5f),
            new CityInfo(CountryType.Usa, "Georgia", "Atlanta", 34, -84, -5f),
            new CityInfo(CountryType.Usa, "Georgia", "Savannah", 32, -82, -5f),
            new CityInfo(CountryType.Usa, "Georgia", "Augusta", 33, -82, -5f),
            new CityInfo(CountryType.Usa, "Hawaii", "Honolulu", 21, -158, -10f),
            new CityInfo(CountryType.Usa, "Hawaii", "Hilo", 20, -155, -10f),
            new CityInfo(CountryType.Usa, "Idaho", "Boise", 44, -116, -7f),
            new CityInfo(CountryType.Usa, "Idaho", "Coeur d'Alene", 48, -117, -8f),
            new CityInfo(CountryType.Usa, "Illinois", "Peoria", 41, -90, -6f),
            new CityInfo(CountryType.Usa, "Illinois", "Rockford", 42, -89, -6f),
            new CityInfo(CountryType.Usa, "Illinois", "Champaign", 40, -88, -6f),
            new CityInfo(CountryType.Usa, "Illinois", "Chicago", 42, -88, -6f),
            new CityInfo(CountryType.Usa, "Illinois", "Springfield", 40, -90, -6f),
            new CityInfo(CountryType.Usa, "Indiana", "Indianapolis", 40, -86, -5f),
            new CityInfo(CountryType.Usa, "Indiana", "Fort Wayne", 41, -85, -5f),
            new CityInfo(CountryType.Usa, "Indiana", "Evansville", 38, -87, -6f),
            new CityInfo(CountryType.Usa, "Indiana", "Gary", 42, -87, -6f),
            new CityInfo(CountryType.Usa, "Iowa", "Cedar Rapids", 42, -92, -6f),
            new CityInfo(CountryType.Usa, "Iowa", "Davenport", 41, -90, -6f),
            new CityInfo(CountryType.Usa, "Iowa", "Des Moines", 42, -94, -6f),
            new CityInfo(CountryType.Usa, "Kansas", "Kansas City", 39, -95, -6f),
            new CityInfo(CountryType.Usa, "Kansas", "Syracuse", 38, -102, -7f),
            new CityInfo(CountryType.Usa, "Kansas", "Wichita", 38, -97, -6f),
            new CityInfo(CountryType.Usa, "Kentucky", "Bowling Green", 37, -84, -6f),
            new CityInfo(CountryType.Usa, "Kentucky", "Louisville", 38, -86, -5f),
            new CityInfo(CountryType.Usa, "Kentucky", "Lexington", 38, -84, -5f),
            new CityInfo(CountryType.Usa, "Louisiana", "New Orleans", 30, -90, -6f),
            new CityInfo(CountryType.Usa, "Louisiana", "Baton Rouge", 30, -91, -6f),
            new CityInfo(CountryType.Usa, "Louisiana", "Alexandria", 31, -92, -6f),
            new CityInfo(CountryType.Usa, "Louisiana", "Lafayette", 30, -92, -6f),
            new CityInfo(CountryType.Usa, "Louisiana", "Shreveport", 32, -94, -6f),
            new CityInfo(CountryType.Usa, "Maine", "Bangor", 45, -69, -5f),
            new CityInfo(CountryType.Usa, "Maine", "Portland", 44, -70, -5f),
            new CityInfo(CountryType.Usa, "Maine", "Augusta", 44, -70, -5f),
            new CityInfo(CountryType.Usa, "Maryland", "Baltimore", 39, -77, -5f),
            new CityInfo(CountryType.Usa, "Maryland", "Hagerstown", 40, -78, -5f),
            new CityInfo(CountryType.Usa, "Massachusetts", "Springfield", 42, -73, -5f),
            new CityInfo(CountryType.Usa, "Massachusetts", "Barnstable", 42, -70, -5f),
            new CityInfo(CountryType.Usa, "Massachusetts", "Worcester", 42, -72, -5f),
            new CityInfo(CountryType.Usa, "Massachusetts", "Boston", 42, -71, -5f),
            new CityInfo(CountryType.Usa, "Massachusetts", "Taunton", 42, -71, -5f),
            new CityInfo(CountryType.Usa, "Michigan", "Grand Rapids", 43, -86, -5f),
            new CityInfo(CountryType.Usa, "Michigan", "Lansing", 43, -84, -5f),
            new CityInfo(CountryType.Usa, "Michigan", "Detroit", 42, -83, -5f),
            new CityInfo(CountryType.Usa, "Minnesota", "Minneapolis", 45, -93, -6f),
            new CityInfo(CountryType.Usa, "Minnesota", "Duluth", 47, -92, -6f),
            new CityInfo(CountryType.Usa, "Minnesota", "Thief River Falls", 48, -96, -6f),
            new CityInfo(CountryType.Usa, "Mississippi", "Jackson  ", 32, -90, -6f),
            new CityInfo(CountryType.Usa, "Mississippi", "Natchez", 31, -91, -6f),
            new CityInfo(CountryType.Usa, "Mississippi", "Tupelo", 34, -89, -6f),
            new CityInfo(CountryType.Usa, "Missouri", "St. Louis", 39, -90, -6f),
            new CityInfo(CountryType.Usa, "Missouri", "Springfield ", 37, -93, -6f),
            new CityInfo(CountryType.Usa, "Missouri", "Columbia", 34, -81, -6f),
            new CityInfo(CountryType.Usa, "Montana", "Glendive", 41, -105, -7f),
            new CityInfo(CountryType.Usa, "Montana", "Butte", 46, -112, -7f),
            new CityInfo(CountryType.Usa, "Montana", "Billings", 46, -108, -7f),
            new CityInfo(CountryType.Usa, "Nebraska", "Broken Bow", 41, -100, -6f),
            new CityInfo(CountryType.Usa, "Nebraska", "Scottsbluff", 41, -104, -7f),
            new CityInfo(CountryType.Usa, "Nebraska", "Omaha", 41, -96, -6f),
            new CityInfo(CountryType.Usa, "Nevada", "Reno", 40, -120, -8f),
            new CityInfo(CountryType.Usa, "Nevada", "Las Vegas", 36, -115, -8f),
            new CityInfo(CountryType.Usa, "New Hampshire", "Portsmouth", 43, -71, -5f),
            new CityInfo(CountryType.Usa, "New Hampshire", "Keene", 43, -72, -5f),
            new CityInfo(CountryType.Usa, "New Hampshire", "Manchester", 43, -71, -5f),
            new CityInfo(CountryType.Usa, "New Jersey", "Washington", 39, -77, -5f),
            new CityInfo(CountryType.Usa, "New Jersey", "Atlantic City", 39, -74, -5f),
            new CityInfo(CountryType.Usa, "New Jersey", "Trenton", 40, -75, -5f),
            new CityInfo(CountryType.Usa, "New Jersey", "Newark", 41, -74, -5f),
            new CityInfo(CountryType.Usa, "New Mexico", "Santa Fe", 36, -106, -7f),
            new CityInfo(CountryType.Usa, "New Mexico", "Albuquerque", 35, -107, -7f),
            new CityInfo(CountryType.Usa, "New York", "New York City", 41, -74, -5f),
            new CityInfo(CountryType.Usa, "New York", "Buffalo", 43, -79, -5f),
            new CityInfo(CountryType.Usa, "New York", "Syracuse", 43, -76, -5f),
            new CityInfo(CountryType.Usa, "New York", "Rochester", 43, -78, -5f),
            new CityInfo(CountryType.Usa, "New York", "Albany ", 43, -74, -5f),
            new CityInfo(CountryType.Usa, "North Carolina", "Charlotte", 35, -81, -5f),
            new CityInfo(CountryType.Usa, "North Carolina", "Winston-Salem", 36, -80, -5f),
            new CityInfo(CountryType.Usa, "North Carolina", "Wilmington", 40, -75, -5f),
            new CityInfo(CountryType.Usa, "North Carolina", "Fayetteville", 36, -94, -5f),
            new CityInfo(CountryType.Usa, "North Carolina", "Raleigh", 36, -79, -5f),
            new CityInfo(CountryType.Usa, "North Dakota", "Dickinson", 47, -103, -7f),
            new CityInfo(CountryType.Usa, "North Dakota", "Fargo", 47, -97, -6f),
            new CityInfo(CountryType.Usa, "North Dakota", "Bismarck", 47, -101, -6f),
            new CityInfo(CountryType.Usa, "Ohio", "Cleveland", 41, -82, -5f),
            new CityInfo(CountryType.Usa, "Ohio", "Youngstown", 41, -81, -5f),
            new CityInfo(CountryType.Usa, "Ohio", "Toledo", 42, -84, -5f),
            new CityInfo(CountryType.Usa, "Ohio", "Cincinnati", 39, -84, -5f),
            new CityInfo(CountryType.Usa, "Ohio", "Columbus", 40, -83, -5f),
            new CityInfo(CountryType.Usa, "Oklahoma", "Oklahoma City", 35, -97, -6f),
            new CityInfo(CountryType.Usa, "Oklahoma", "Boise City", 44, -116, -6f),
            new CityInfo(CountryType.Usa, "Oklahoma", "Tulsa", 36, -96, -6f),
            new CityInfo(CountryType.Usa, "Oregon", "Bend", 44, -121, -8f),
            new CityInfo(CountryType.Usa, "Oregon", "Ontario", 34, -118, -7f),
            new CityInfo(CountryType.Usa, "Oregon", "Portland", 45, -123, -8f),
            new CityInfo(CountryType.Usa, "Oregon", "Medford", 42, -123, -8f),
            new CityInfo(CountryType.Usa, "Oregon", "Eugene", 44, -123, -8f),
            new CityInfo(CountryType.Usa, "Pennsylvania", "Philadelphia", 40, -75, -5f),
            new CityInfo(CountryType.Usa, "Pennsylvania", "Pittsburgh", 40, -80, -5f),
            new CityInfo(CountryType.Usa, "Pennsylvania", "Harrisburg", 40, -77, -5f),
            new CityInfo(CountryType.Usa, "Pennsylvania", "Allentown", 41, -75, -5f),
            new CityInfo(CountryType.Usa, "Pennsylvania", "Erie", 42, -80, -5f),
            new CityInfo(CountryType.Usa, "Rhode Island", "Providence", 42, -71, -5f),
            new CityInfo(CountryType.Usa, "South Carolina", "Greenville", 35, -82, -5f),
            new CityInfo(CountryType.Usa, "South Carolina", "Charleston", 33, -80, -5f),
            new CityInfo(CountryType.Usa, "South Carolina", "Columbia", 34, -81, -5f),
            new CityInfo(CountryType.Usa, "South Carolina", "Florence", 34, -80, -5f),
            new CityInfo(CountryType.Usa, "South Dakota", "Rapid City", 44, -103, -7f),
            new CityInfo(CountryType.Usa, "South Dakota", "Sioux Falls", 44, -97, -6f),
            new CityInfo(CountryType.Usa, "South Dakota", "Pierre", 44, -100, -6f),
            new CityInfo(CountryType.Usa, "Tennessee", "Memphis", 35, -90, -6f),
            new CityInfo(CountryType.Usa, "Tennessee", "Knoxville", 36, -84, -5f),
            new CityInfo(CountryType.Usa, "Tennessee", "Chattanooga", 35, -85, -5f),
            new CityInfo(CountryType.Usa, "Tennessee", "Nashville", 36, -87, -6f),
            new CityInfo(CountryType.Usa, "Texas", "Houston", 30, -95, -6f),
            new CityInfo(CountryType.Usa, "Texas", "Amarillo", 35, -102, -6f),
            new CityInfo(CountryType.Usa, "Texas", "Austin", 30, -98, -6f),
            new CityInfo(CountryType.Usa, "Texas", "Dallas", 33, -97, -6f),
            new CityInfo(CountryType.Usa, "Texas", "San Antonio", 29, -98, -6f),
            new CityInfo(CountryType.Usa, "Utah", "Moab", 38, -109, -7f),
            new CityInfo(CountryType.Usa, "Utah", "Provo", 40, -112, -7f),
            new CityInfo(CountryType.Usa, "Utah", "Salt Lake City", 41, -112, -7f),
            new CityInfo(CountryType.Usa, "Utah", "St George", 37, -113, -7f),
            new CityInfo(CountryType.Usa, "Vermont", "Brattleboro", 43, -72, -5f),
            new CityInfo(CountryType.Usa, "Vermont", "St. Johnsbury", 44, -72, -5f),
            new CityInfo(CountryType.Usa, "Vermont", "Rutland", 44, -73, -5f),
            new CityInfo(CountryType.Usa, "Vermont", "Burlington", 44, -73, -5f),
            new CityInfo(CountryType.Usa, "Virginia", "Roanoke", 32, -80, -5f),
            new CityInfo(CountryType.Usa, "Virginia", "Richmond", 37, -77, -5f),
            new CityInfo(CountryType.Usa, "Virginia", "Norfolk", 37, -76, -5f),
            new CityInfo(CountryType.Usa, "Washington", "Aberdeen", 47, -124, -8f),
            new CityInfo(CountryType.Usa, "Washington", "Spokane", 48, -117, -8f),
            new CityInfo(CountryType.Usa, "Washington", "Seattle", 48, -122, -8f),
            new CityInfo(CountryType.Usa, "Washington", "Yakima", 47, -120, -8f),
            new CityInfo(CountryType.Usa, "West Virginia", "Charleston", 33, -80, -5f),
            new CityInfo(CountryType.Usa, "West Virginia", "Morgantown", 40, -80, -5f),
            new CityInfo(CountryType.Usa, "Wisconsin", "Milwaukee", 43, -88, -6f),
            new CityInfo(CountryType.Usa, "Wisconsin", "Madison", 43, -89, -6f),
            new CityInfo(CountryType.Usa, "Wisconsin", "Eau Claire", 45, -91, -6f),
            new CityInfo(CountryType.Usa, "Wisconsin", "Appleton", 44, -88, -6f),
            new CityInfo(CountryType.Usa, "Wyoming", "Cheyenne", 41, -105, -7f),
            new CityInfo(CountryType.Usa, "Wyoming", "Jackson", 43, -111, -7f),
            new CityInfo(CountryType.Usa, "Wyoming", "Rawlins", 42, -107, -7f),
            new CityInfo(CountryType.Canada, null, "Barrie", 44, -80, -5f),
            new CityInfo(CountryType.Canada, null, "Belleville", 44, -77, -5f),
            new CityInfo(CountryType.Canada, null, "Brandon", 50, -100, -6f),
            new CityInfo(CountryType.Canada, null, "Brantford", 43, -80, -5f),
            new CityInfo(CountryType.Canada, null, "Brockville", 44, -76, -5f),
            new CityInfo(CountryType.Canada, null, "Calgary", 51, -114, -7f),
            new CityInfo(CountryType.Canada, null, "Campbell River", 50, -125, -8f),
            new CityInfo(CountryType.Canada, null, "Charlottetown", 46, -63, -4f),
            new CityInfo(CountryType.Canada, null, "Chatham", 42, -82, -5f),
            new CityInfo(CountryType.Canada, null, "Collingwood", 44, -80, -5f),
            new CityInfo(CountryType.Canada, null, "Corner Brook", 49, -58, -3.5f),
            new CityInfo(CountryType.Canada, null, "Cornwall", 45, -74, -5f),
            new CityInfo(CountryType.Canada, null, "Dawson City", 64, -140, -8f),
            new CityInfo(CountryType.Canada, null, "Dieppe", 46, -65, -4f),
            new CityInfo(CountryType.Canada, null, "Edmonton", 53, -113, -7f),
            new CityInfo(CountryType.Canada, null, "Fort McMurray", 57, -111, -7f),
            new CityInfo(CountryType.Canada, null, "Fort Nelson", 59, -113, -8f),
            new CityInfo(CountryType.Canada, null, "Fredericton", 46, -67, -4f),
            new CityInfo(CountryType.Canada, null, "Halifax", 45, -64, -4f),
            new CityInfo(CountryType.Canada, null, "Hamilton", 43, -80, -5f),
            new CityInfo(CountryType.Canada, null, "High Level", 58, -117, -7f),
            new CityInfo(CountryType.Canada, null, "Kelowna", 50, -119, -8f),
            new CityInfo(CountryType.Canada, null, "Kingston", 44, -76, -5f),
            new CityInfo(CountryType.Canada, null, "Kitimat", 54, -129, -8f),
            new CityInfo(CountryType.Canada, null, "LethBridge", 50, -113, -7f),
            new CityInfo(CountryType.Canada, null, "London", 43, -81, -5f),
            new CityInfo(CountryType.Canada, null, "Moncton", 46, -65, -4f),
            new CityInfo(CountryType.Canada, null, "Mount Pearl", 47, -53, -3.5f),
            new CityInfo(CountryType.Canada, null, "Niagara Falls", 43, -79, -5f),
            new CityInfo(CountryType.Canada, null, "North Bay", 46, -79, -5f),
            new CityInfo(CountryType.Canada, null, "Oshawa", 44, -79, -5f),
            new CityInfo(CountryType.Canada, null, "Parry Sound", 45, -80, -5f),
            new CityInfo(CountryType.Canada, null, "Prince George", 54, -123, -8f),
            new CityInfo(CountryType.Canada, null, "Regina", 50, -105, -7f),
            new CityInfo(CountryType.Canada, null, "Saint John", 45, -66, -4f),
            new CityInfo(CountryType.Canada, null, "Sarnia", 43, -82, -5f),
            new CityInfo(CountryType.Canada, null, "Saskatoon", 52, -107, -7f),
            new CityInfo(CountryType.Canada, null, "Sault Ste. Marie", 46, -84, -5f),
            new CityInfo(CountryType.Canada, null, "St Catharines", 43, -79, -5f),
            new CityInfo(CountryType.Canada, null, "St. Johns", 48, -53, -3.5f),
            new CityInfo(CountryType.Canada, null, "Stony Rapids", 59, -106, -7f),
            new CityInfo(CountryType.Canada, null, "Sudbury", 46, -81, -5f),
            new CityInfo(CountryType.Canada, null, "Sydney", 46, -60, -4f),
            new CityInfo(CountryType.Canada, null, "The Pas", 54, -101, -6f),
            new CityInfo(CountryType.Canada, null, "Thompson", 56, -98, -6f),
            new CityInfo(CountryType.Canada, null, "Toronto", 44, -79, -5f),
            new CityInfo(CountryType.Canada, null, "Vancouver", 49, -123, -8f),
            new CityInfo(CountryType.Canada, null, "Victoria", 48, -123, -8f),
            new CityInfo(CountryType.Canada, null, "Whistler", 50, -123, -8f),
            new CityInfo(CountryType.Canada, null, "Whitby", 44, -95, -5f),
            new CityInfo(CountryType.Canada, null, "Whitehorse", 61, -135, -8f),
            new CityInfo(CountryType.Canada, null, "Willians Lake", 52, -122, -8f),
            new CityInfo(CountryType.Canada, null, "Windsor", 42, -83, -5f),
            new CityInfo(CountryType.Canada, null, "Winnipeg", 50, -97, -6f),
            new CityInfo(CountryType.Canada, null, "Woodstock", 43, -81, -5f),
            new CityInfo(CountryType.Canada, null, "Yellowknife", 62, -115, -7f),
            new CityInfo(CountryType.Mexico, null, "Aguascalientes", 22, -102, -6f),
            new CityInfo(CountryType.Mexico, null, "Chetumal", 18, -88, -5f),
            new CityInfo(CountryType.Mexico, null, "Chihuahua", 28, -106, -7f),
            new CityInfo(CountryType.Mexico, null, "Chilpancigo de los Bravo", 18, -100, -6f),
            new CityInfo(CountryType.Mexico, null, "Ciudad Victoria", 24, -99, -6f),
            new CityInfo(CountryType.Mexico, null, "Colima", 19, -104, -6f),
            new CityInfo(CountryType.Mexico, null, "Cuernavaca", 19, -99, -6f),
            new CityInfo(CountryType.Mexico, null, "Culiacàn", 25, -107, -7f),
            new CityInfo(CountryType.Mexico, null, "Guadalajara", 21, -103, -6f),
            new CityInfo(CountryType.Mexico, null, "Guanajuato", 21, -101, -6f),
            new CityInfo(CountryType.Mexico, null, "Hermosillo", 29, -111, -7f),
            new CityInfo(CountryType.Mexico, null, "Heroica Puebla de Zaragoza", 19, -98, -6f),
            new CityInfo(CountryType.Mexico, null, "La Paz", 24, -110, -7f),
            new CityInfo(CountryType.Mexico, null, "Mexicali", 32, -115, -8f),
            new CityInfo(CountryType.Mexico, null, "Monterrey", 26, -100, -6f),
            new CityInfo(CountryType.Mexico, null, "Morelia", 19, -101, -6f),
            new CityInfo(CountryType.Mexico, null, "Mèrida", 21, -90, -6f),
            new CityInfo(CountryType.Mexico, null, "Oaxaca da Juàrez", 17, -96, -6f),
            new CityInfo(CountryType.Mexico, null, "Pachuca", 20, -99, -6f),
            new CityInfo(CountryType.Mexico, null, "Saltillo", 25, -101, -6f),
            new CityInfo(CountryType.Mexico, null, "San Francisco de Campeche", 20, -90, -6f),
            new CityInfo(CountryType.Mexico, null, "San Luis Potosì", 22, -100, -6f),
            new CityInfo(CountryType.Mexico, null, "Santiago de Querétaro", 21, -100, -6f),
            new CityInfo(CountryType.Mexico, null, "Tepic", 21, -105, -7f),
            new CityInfo(CountryType.Mexico, null, "Tlaxcala de Xicohtèncatl", 19, -98, -6f),
            new CityInfo(CountryType.Mexico, null, "Toluca de Lerdo", 19, -100, -6f),
            new CityInfo(CountryType.Mexico, null, "Tuxtla Gutiérrez", 17, -93, -6f),
            new CityInfo(CountryType.Mexico, null, "Victoria de Durango", 24, -105, -6f),
            new CityInfo(CountryType.Mexico, null, "Villahermosa", 18, -93, -6f),
            new CityInfo(CountryType.Mexico, null, "Xalapa-Enriquez", 19, -97, -6f),
            new CityInfo(CountryType.Mexico, null, "Zacatecas", 23, -103, -6f)
        };
    }

    /// <summary>
    /// An immutable row of WellKnownCities: all six properties are get-only and set in the
    /// constructor, so a returned instance always shows the values it was built with. It is a
    /// class, not a struct, which is what lets the lookups return null for "no match". Equality is
    /// reference equality, because no Equals override is declared here.
    /// </summary>
    public class CityInfo {
        /// <summary>
        /// The arguments are stored as given, with no range or null checks. That is how the
        /// Canadian and Mexican rows carry a null state, and it means nothing stops a latitude
        /// outside -90..90 or a longitude outside -180..180. The argument order is country, state,
        /// city, latitude, longitude, offset, and latitude and longitude are both ints. Swapping
        /// those two at a call site compiles without error and silently changes what
        /// GetCityByLocation matches.
        /// </summary>
        public CityInfo(CountryType country, string state, string city, int latitude, int longitude, float timezoneOffset) {
            // Get-only auto-properties can be assigned only in a constructor or initializer, so
            // these six assignments are the only point where a CityInfo's values are set.
            Country = country;
            State = state;
            City = city;
            Latitude = latitude;
            Longitude = longitude;
            TimezoneOffset = timezoneOffset;
        }

        /// <summary>
        /// The country is compared with == in GetCityByName, so the caller must pass the same
        /// CountryType member the row was built with. The table uses Usa, Canada and Mexico.
        /// </summary>
        public CountryType Country { get; }
        /// <summary>
        /// Holds the US state name for Usa rows and null for every Canada and Mexico row in the
        /// table, which forces by-name queries for those countries to pass null.
        /// </summary>
        public string State { get; }
        /// <summary>
        /// The name is stored exactly as written, including accents and any trailing spaces, and
        /// GetCityByName compares against it character for character.
        /// </summary>
        public string City { get; }
        /// <summary>
        /// Whole degrees north, positive in this table. Any fractional part of a real latitude
        /// cannot be stored, so nearby places share a value and collide in GetCityByLocation.
        /// </summary>
        public int Latitude { get; }
        /// <summary>
        /// Whole degrees, negative for west in every row of this table. GetCityByLocation needs
        /// this and the latitude to both match exactly.
        /// </summary>
        public int Longitude { get; }
        /// <summary>
        /// Hours relative to UTC, negative west of Greenwich, for example -8 for the Pacific rows
        /// and -3.5 for the Newfoundland rows. The value is a single fixed number per city with no
        /// daylight-saving adjustment held here.
        /// </summary>
        public float TimezoneOffset { get; }
    }
}
