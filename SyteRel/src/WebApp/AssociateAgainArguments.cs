/*
 * Defines two argument shapes. One names a device and the device it replaces. The other names only
 * the device to associate again. Neither type checks its values.
 */
namespace SyteRel.WebApp
{
    internal class ReplaceDeviceArguments
    {
        /// <summary>
        ///     Identifier of the button or base station being associated
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        ///     Identifier of the button or base station which outputs or controls
        ///     the one being associated
        /// </summary>
        public string DeviceToOverride { get; set; }
    }

    internal class AssociateAgainArguments
    {
        /// <summary>
        ///     Identifier of the button or base station being associated
        /// </summary>
        public string DeviceId { get; set; }
    }
}
