/*
 * Names the progress steps and failure kinds of device, button and gateway association. Each step
 * enum ends in Error, both error enums start with None, and gateways have steps but no error enum.
 */
namespace SyteRel.WebApp
{
    public enum AssociateDeviceSteps { ButtonRelease, Write, Complete, DeviceAlreadyExists, Error }

    public enum AssociateDeviceError
    {
        None, BluetoothUnavailable, NoDeviceFound, Timeout, CannotOverride, CommunicationError,
        MasterKeyCheck, WriteMasterKey, WriteSlaveKey, WriteConfiguration, ClearButton, ClearScenario
    }

    public enum AssociateButtonSteps { ReadingData, ButtonPress, ButtonRelease, Write, FirmwareUpgrade, Complete, DeviceAlreadyExists, Error }

    public enum AssociateButtonError
    {
        None, BluetoothUnavailable, NoDeviceFound, CannotOverride, CommunicationError,
        FindMasterKey, MasterKeyCheck, WriteMasterKey, WriteConfiguration, FirmwareUpgrade
    }

    public enum AssociateGatewaySteps { SendingConfiguration, Rebooting, Completed, Error }
}
