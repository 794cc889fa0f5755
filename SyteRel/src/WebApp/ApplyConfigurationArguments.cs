/*
 * Names, by id, the device whose configuration is to be applied.
 */
namespace SyteRel.WebApp
{
    internal class ApplyConfigurationArguments
    {
        public string DeviceId { get; set; }
    }
}
