/*
 * Declares the enum types used by the gRPC messages. Each member carries its protobuf value name
 * through OriginalName, which Google.Protobuf uses for reflection and JSON names. Several enums
 * give more than one name to zero and mark the extra names with PreferredAlias = false, so those
 * names are the same value and compare equal. The GarlaVia extension methods switch over these
 * members to map them to Bliss model types and to check requests.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace PelraRio.Grpc.Common.Model.V1 {

  /// <summary>
  /// In proto3 an unset enum field reads as zero, so a message with no actuator mode carries
  /// Mirror. For Mirror, FieldValidator.ValidateBliss2ActuatorMode then needs a Bliss ID and no
  /// gateway ID, while GeneralHeating (3) and GeneralCooling (4) need the reverse.
  /// </summary>
  public enum Bliss2ActuatorMode {
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_MIRROR")] Mirror = 0,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_HEATING")] Heating = 1,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_COOLING")] Cooling = 2,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_GENERAL_HEATING")] GeneralHeating = 3,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_GENERAL_COOLING")] GeneralCooling = 4,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_DEHUMIDIFIER")] Dehumidifier = 5,
    [pbr::OriginalName("BLISS2_ACTUATOR_MODE_HUMIDIFIER")] Humidifier = 6,
  }

  /// <summary>
  /// Error is zero, so an unset status reads as Error rather than as a progress step.
  /// </summary>
  public enum Bliss2AddStatus {
    [pbr::OriginalName("BLISS2_ADD_STATUS_ERROR")] Error = 0,
    [pbr::OriginalName("BLISS2_ADD_STATUS_CANCELED")] Canceled = 1,
    [pbr::OriginalName("BLISS2_ADD_STATUS_ADDED")] Added = 2,
    [pbr::OriginalName("BLISS2_ADD_STATUS_CONFIGURING")] Configuring = 3,
    [pbr::OriginalName("BLISS2_ADD_STATUS_COMPLETED")] Completed = 4,
  }

  public enum DeviceStatus {
    [pbr::OriginalName("DEVICE_STATUS_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("DEVICE_STATUS_UNAVAILABLE")] Unavailable = 1,
    [pbr::OriginalName("DEVICE_STATUS_OFF")] Off = 2,
    [pbr::OriginalName("DEVICE_STATUS_ON")] On = 3,
    [pbr::OriginalName("DEVICE_STATUS_DEVICE_PENDING")] DevicePending = 4,
  }

  /// <summary>
  /// None, NoFail, UnknownFailReason and AuthenticationFailFailReason are all zero, so a switch can
  /// hold only one case for them and each of these names compares equal to the others.
  /// </summary>
  public enum FailReason {
    [pbr::OriginalName("FAIL_REASON_NONE")] None = 0,
    [pbr::OriginalName("FAIL_REASON_NO_FAIL", PreferredAlias = false)] NoFail = 0,
    [pbr::OriginalName("FAIL_REASON_UNKNOWN_FAIL_REASON", PreferredAlias = false)] UnknownFailReason = 0,
    [pbr::OriginalName("FAIL_REASON_AUTHENTICATION_FAIL_FAIL_REASON", PreferredAlias = false)] AuthenticationFailFailReason = 0,
    [pbr::OriginalName("FAIL_REASON_NOT_GRANTED")] NotGranted = 1,
    [pbr::OriginalName("FAIL_REASON_COMMAND_TYPE_NOT_HANDLED")] CommandTypeNotHandled = 2,
    [pbr::OriginalName("FAIL_REASON_MALFORMED_REQUEST")] MalformedRequest = 3,
    [pbr::OriginalName("FAIL_REASON_INTERNAL_ERROR")] InternalError = 4,
    [pbr::OriginalName("FAIL_REASON_LOCKED_ITEM")] LockedItem = 5,
    [pbr::OriginalName("FAIL_REASON_COMMAND_RECEPTION_WAIT")] CommandReceptionWait = 6,
    [pbr::OriginalName("FAIL_REASON_INVALID_COMMAND")] InvalidCommand = 7,
    [pbr::OriginalName("FAIL_REASON_INVALID_SIGNATURE")] InvalidSignature = 8,
    [pbr::OriginalName("FAIL_REASON_RESPONSE_SUBGHZ_DEVICE_WAIT")] ResponseSubghzDeviceWait = 9,
    [pbr::OriginalName("FAIL_REASON_REJECTED_COMMAND")] RejectedCommand = 10,
    [pbr::OriginalName("FAIL_REASON_SUBGHZ_TIMEOUT")] SubghzTimeout = 11,
    [pbr::OriginalName("FAIL_REASON_TIMEOUT_COMMAND_RECEPTION")] TimeoutCommandReception = 12,
    [pbr::OriginalName("FAIL_REASON_PLANT_BLUETOOTH_KEYS_EXHAUSTED")] PlantBluetoothKeysExhausted = 13,
    [pbr::OriginalName("FAIL_REASON_ENTITY_ALREADY_EXISTS")] EntityAlreadyExists = 14,
    [pbr::OriginalName("FAIL_REASON_ENTITY_NOT_FOUND")] EntityNotFound = 15,
    [pbr::OriginalName("FAIL_REASON_STALE_PLANT")] StalePlant = 16,
  }

  /// <summary>
  /// Unspecified equals None at zero, so ModeExtensions.ToModel throws its "none cannot be
  /// converted" exception for either name.
  /// </summary>
  public enum FallbackMode {
    [pbr::OriginalName("FALLBACK_MODE_NONE")] None = 0,
    [pbr::OriginalName("FALLBACK_MODE_UNSPECIFIED", PreferredAlias = false)] Unspecified = 0,
    [pbr::OriginalName("FALLBACK_MODE_AUTO")] Auto = 1,
    [pbr::OriginalName("FALLBACK_MODE_MANUAL")] Manual = 2,
    [pbr::OriginalName("FALLBACK_MODE_OFF")] Off = 3,
  }

  /// <summary>
  /// Unknown shares zero with Celsius, so FieldValidator.IsValidUnitOfMeasure accepts it and both
  /// conversions to Bliss2TemperatureUnitOfMeasure turn it into Celsius.
  /// </summary>
  public enum UnitOfMeasure {
    [pbr::OriginalName("UNIT_OF_MEASURE_CELSIUS")] Celsius = 0,
    [pbr::OriginalName("UNIT_OF_MEASURE_UNKNOWN", PreferredAlias = false)] Unknown = 0,
    [pbr::OriginalName("UNIT_OF_MEASURE_FAHRENHEIT")] Fahrenheit = 1,
  }

}

#endregion Designer generated code
