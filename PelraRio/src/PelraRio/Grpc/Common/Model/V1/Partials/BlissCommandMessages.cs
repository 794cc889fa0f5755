namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class AddPresetScheduleCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class IdentifyDeviceCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class RemovePresetScheduleCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetDisplayBrightnessCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetFutureProgramCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetModeAutoCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetModeLockedCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetModeManualCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetNameCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetPowerSupplyModeCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetScheduleCommandRequest : IRequestWithDeviceInfo, IRequestWithSchedule { }
    public sealed partial class SetTemperatureOffsetCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetThermalInertiaCommandRequest : IRequestWithDeviceInfo { }
    public sealed partial class SetUpdateStepCommandRequest : IRequestWithDeviceInfo { }
}
