/*
 * Identifies a device by tag and address instead of by id, so its configuration can be read before
 * the device exists in the plant.
 */
namespace SyteRel.WebApp
{
    internal class ReadConfigurationArguments
    {
        /// <summary>
        ///     Device with, this needed when device has not been added in plant yet and is
        ///     in the process of being added for the first time
        /// </summary>
        public string DeviceTag { get; set; }

        /// <summary>
        ///     Device with, this needed when device has not been added in plant yet and is
        ///     in the process of being added for the first time
        /// </summary>
        public string DeviceAddress { get; set; }
    }
}
