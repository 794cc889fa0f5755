/*
 * Returns an association's progress to the caller as a step, an error cause and, for some errors,
 * an existing device id. The button response repeats these fields and adds firmware progress.
 */
namespace SyteRel.WebApp
{
    internal class AssociateDeviceResponse
    {
        /// <summary>
        ///     step indictor, current step in the procedure
        /// </summary>
        public AssociateDeviceSteps CurrentStep { get; set; }

        /// <summary>
        ///     in the case of an error status inticator this field identifies the
        ///     cause of the error
        /// </summary>
        public AssociateDeviceError ErrorDetails { get; set; }

        /// <summary>
        ///     Some errors will have a device id, such as when the
        ///     requested device is not in the plant, but when dealing with
        ///     duplicated addresses the device id will be the address
        /// </summary>
        public string ExistingDeviceId { get; set; }
    }
}
