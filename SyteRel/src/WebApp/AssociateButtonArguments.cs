/*
 * Adds a button's tag and address to the base device association arguments.
 */
namespace SyteRel.WebApp
{
    internal class AssociateButtonArguments : AssociateDeviceArguments
    {
        public string Tag { get; set; }
        public string Address { get; set; }
    }
}
