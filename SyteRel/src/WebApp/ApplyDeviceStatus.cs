/*
 * Lists, as string constants, the statuses that applying a configuration can report, so every
 * caller compares the same spelling. Apart from success, the statuses split failures by stage:
 * clearing or adding buttons and scenarios, finding the device, master key or scenario,
 * connecting, validating the key, writing the configuration and calling the API.
 */
namespace SyteRel.WebApp
{
    internal class ApplyDeviceStatus
    {
        public const string Success = "success";
        public const string ButtonClearError = "button-clear-error";
        public const string ButtonAddError = "button-add-error";
        public const string DeviceNotFound = "device-not-found";
        public const string MasterKeyNotFound = "master-key-not-found";
        public const string CouldNotConnect = "could-not-connect";
        public const string MasterKeyNotValid = "master-key-not-valid";
        public const string WriteConfigurationError = "write-configuration-error";
        public const string ApiError = "api-error";
        public const string ScenarioClearError = "scenario-clear-error";
        public const string ScenarioAddError = "scenario-add-error";
        public const string ScenarioNotFound = "scenario-not-found-error";
        public const string ButtonAddScenarioError = "button-add-scenario-error";
    }
}
