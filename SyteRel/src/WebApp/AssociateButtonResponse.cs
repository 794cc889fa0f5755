/*
 * Carries one report on a button association, with a firmware progress value that stays null when
 * no progress is given.
 */
namespace SyteRel.WebApp
{
    internal class AssociateButtonResponse
    {
        public AssociateButtonSteps CurrentStep { get; set; }
        public AssociateButtonError ErrorDetails { get; set; }
        public string ExistingDeviceId { get; set; }
        public double? FirmwareProgress { get; set; }
    }
}
