/*
 * Holds one scan hit: the device address and whether its button was clicked.
 */
namespace SyteRel.WebApp
{
    public class DeviceScanResult
    {
        public string Address { get; set; } = default!;
        public bool IsButtonClicked { get; set; }
    }
}
