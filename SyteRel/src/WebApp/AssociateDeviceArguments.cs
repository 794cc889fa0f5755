/*
 * Base argument set for associating a device, naming the device and the one it overrides; the
 * button variant inherits both.
 */
namespace SyteRel.WebApp
{
    internal class AssociateDeviceArguments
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
}
