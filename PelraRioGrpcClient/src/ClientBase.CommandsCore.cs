using System;
using System.Threading;
using System.Threading.Tasks;
using PelraRio.Grpc.Common.Model.V1;
using Grpc.Core;

namespace PelraRio.Grpc.Client
{
    public abstract partial class ClientBase : IDisposable

    {
        /// <summary>
        /// Calibrates the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> CalibrateDevice(CalibrateDeviceCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.CalibrateDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the specified device in locked mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetModeLocked(SetModeLockedCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetModeLockedAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets display brightness of the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetDisplayBrightness(SetDisplayBrightnessCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetDisplayBrightnessAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Identifies a specific device by turning on an internal leds, used to assist users in distinguishing identical devices in a room. The effect is temporary and cannot be disabled following automatic thermo-regulation logic.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> IdentifyDevice(IdentifyDeviceCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.IdentifyDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets power supply mode for wall devices with motorized function
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetPowerSupplyMode(SetPowerSupplyModeCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetPowerSupplyModeAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the temperature offset for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetTemperatureOffset(SetTemperatureOffsetCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetTemperatureOffsetAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the thermal inertia for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetThermalInertia(SetThermalInertiaCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetThermalInertiaAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the schedule for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetSchedule(SetScheduleCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetScheduleAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets thermal mode of the specified device to manual mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetModeManual(SetModeManualCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetModeManualAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets thermal mode of the specified device to automatic mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetModeAuto(SetModeAutoCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetModeAutoAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the off mode for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetModeOff(SetModeOffCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetModeOffAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets a program to begin at a certain date
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <remarks>Use 1/1/1970 as the start date to remove the program (gets settled to <see cref="ThermalProgramType.Manual"/>)</remarks>
        public async Task<CommandResponse> SetFutureProgram(SetFutureProgramCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetFutureProgramAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Adds a preset schedule for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> AddPresetSchedule(AddPresetScheduleCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddPresetScheduleAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Remove a preset schedule for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> RemovePresetSchedule(RemovePresetScheduleCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.RemovePresetScheduleAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the name for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetName(SetNameCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetNameAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the visualization type for temperatures for the specified device (°C or °F for Celsius or Fahrenheit)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetUnitOfMeasure(SetUnitOfMeasureCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetUnitOfMeasureAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets season for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetSeason(SetSeasonCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetSeasonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the temperature differential for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetTemperatureDifferential(SetTemperatureDifferentialCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetTemperatureDifferentialAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the PIN for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetPin(SetPinCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetPinAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the update step for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetUpdateStep(SetUpdateStepCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetUpdateStepAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Add a Bliss 1 device into Transfer mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddBliss1Response> AddBliss1(AddBliss1Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddBliss1Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Associate a Bliss 1 device into a plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AssociateBliss1Response> AssociateBliss1(AssociateBliss1Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AssociateBliss1Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Check if the device is connected. This is done by checking for a temperature change, so the client must wait about 15/30 seconds after sending this request, just when the device has finished taking the temperature
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CheckConnectionBliss1Response> CheckConnectionBliss1(CheckConnectionBliss1Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.CheckConnectionBliss1Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Add a Bliss 2 device into Transfer mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddBliss2Response> AddBliss2(AddBliss2Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddBliss2Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Associate a Bliss 2 device into a plant using a server streaming channel to receive progress about operation which usually requires some seconds
        /// </summary>
        public AsyncServerStreamingCall<AssociateBliss2Response> AssociateBliss2(AssociateBliss2Request request, string token, CancellationToken cancellationToken)

        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return Client.AssociateBliss2(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Add a Bliss 2 actuators into Transfer mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddBliss2ActuatorResponse> AddBliss2Actuator(AddBliss2ActuatorRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddBliss2ActuatorAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Associate a Bliss 2 actuators into a plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AssociateBliss2ActuatorResponse> AssociateBliss2Actuator(AssociateBliss2ActuatorRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AssociateBliss2ActuatorAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Remove a bliss 2 device from the plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteBliss2Response> DeleteBliss2(DeleteBliss2Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteBliss2Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Remove a bliss 2 actuators from a bliss 2 device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteBliss2ActuatorResponse> DeleteBliss2Actuator(DeleteBliss2ActuatorRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteBliss2ActuatorAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Update humidity parameters (sampling configuration) on a bliss 2 attuator in one of its two available channels
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> UpdateBliss2ActuatorHumidityParams(UpdateBliss2ActuatorHumidityParamsRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateBliss2ActuatorHumidityParamsAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Remove a bliss 1 and all its actuators from the plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteBliss1Response> DeleteBliss1(DeleteBliss1Request request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteBliss1Async(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Get events (history) from a bliss device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetBlissEventsResponse> GetBlissEvents(GetBlissEventsRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.GetBlissEventsAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Get firmware info for all plant firmware-enabled devices, firmware files are notified during server upgrade procedure
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetFirmwareInfoResponse> GetFirmwareInfo(GetFirmwareInfoRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.GetFirmwareInfoAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Update firmware version for a specific device, performs firmware upgrade for older gateways too
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateDeviceFirmwareVersionResponse> UpdateDeviceFirmwareVersion(UpdateDeviceFirmwareVersionRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateDeviceFirmwareVersionAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Update the gateway firmware distribution; pls note this request will take up to 1 minute or more to be completed by one gateway, in order to distribute firmware through the mesh nodes
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateGatewayFirmwareResponse> UpdateGatewayFirmware(UpdateGatewayFirmwareRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateGatewayFirmwareAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Add a gateway to transfer mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddGatewayResponse> AddGateway(AddGatewayRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddGatewayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Gets the configuration of the specified gateway
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetGatewayConfigurationResponse> GetGatewayConfiguration(GetGatewayConfigurationRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.GetGatewayConfigurationAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Associates gateway into plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AssociateGatewayResponse> AssociateGateway(AssociateGatewayRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AssociateGatewayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Updates configuration of the specified gateway, like quotes
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateGatewayResponse> UpdateGateway(UpdateGatewayRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateGatewayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes the specified gateway
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteGatewayResponse> DeleteGateway(DeleteGatewayRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteGatewayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Renames the specified plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RenamePlantResponse> RenamePlant(RenamePlantRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.RenamePlantAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the timezone of the plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SetPlantTimezoneResponse> SetPlantTimezone(SetPlantTimezoneRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetPlantTimezoneAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the address of the plant for sun plot purpose (location based programs)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SetPlantAddressResponse> SetPlantAddress(SetPlantAddressRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetPlantAddressAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets the autoaway flag into a plant, this does not affect the <see cref="ThermalProgramType.Off"/> devices
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SetPlantAutoawayResponse> SetPlantAutoaway(SetPlantAutoawayRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetPlantAutoawayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes the specified plant, <see cref="UserExternalAgreementStatus"/> status within the <see cref="DeletePlantResponse"/> object indicates if the plant has been removed from our cloud databases or if the user has agreed we kept a copy in order to apply the Machine Learning model to the new plants that can be created in the future
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeletePlantResponse> DeletePlant(DeletePlantRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeletePlantAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Shares a plant, generating a shareId. On success, <see cref="SharePlantResponse.ShareId"/>
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SharePlantResponse> SharePlant(SharePlantRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SharePlantAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Gets plants shares, containing :<para/>
        /// - OwnerFullName owner name and surname4<para/>
        /// - SharerFullName sharer name and surname<para/>
        /// - ShareExpirationTime share expiration DateTime in utc<para/>
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetPlantSharesResponse> GetPlantShares(GetPlantSharesRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.GetPlantSharesAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Renew the shared permission, on success a <see cref="RequestResult.Ok"/>
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ShareRenewResponse> ShareRenew(ShareRenewRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ShareRenewAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes the specified  user and all user's data from database
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteUserResponse> DeleteUser(DeleteUserRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteUserAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Executes opening at full speed for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> OpenFull(OpenFullCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.OpenFullAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Executes closing at full speed for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> CloseFull(CloseFullCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.CloseFullAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Stops opening for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StopOpenFull(StopOpenFullCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StopOpenFullAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Stops closing for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StopCloseFull(StopCloseFullCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StopCloseFullAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Starts opening for the specified window device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StartOpen(StartOpenCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StartOpenAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Starts closing for the specified window device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StartClose(StartCloseCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StartCloseAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Stops opening for the specified window device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StopOpen(StopOpenCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StopOpenAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Stops closing for the specified window device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StopClose(StopCloseCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StopCloseAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Turns on the power for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SwitchOn(SwitchOnCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SwitchOnAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Turns off the power for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SwitchOff(SwitchOffCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SwitchOffAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets brightness for the specified power device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetBrightness(SetBrightnessCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetBrightnessAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets open percent for the specified power device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SetOpenPercent(SetOpenPercentCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SetOpenPercentAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sets a channel (sequence of different states by time) with the current state, or the named action in the request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SequenceSet(SequenceSetCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SequenceSetAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes all channels (sequence of different states by time), including the current one
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> SequenceReset(SequenceResetCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.SequenceResetAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Starts action for the specified power device<para/>This has been deprecated
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StartAction(StartActionCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StartActionAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Stops action for the specified power device<para/>This has been deprecated
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> StopAction(StopActionCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.StopActionAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Activates scenario<para/>This has been deprecated
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> ActivateScenario(ActivateScenarioCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ActivateScenarioAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Requires a gateway reboot
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> RebootGateway(RebootGatewayCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.RebootGatewayAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Adds a bliss  device to the system
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddDeviceResponse> AddDevice(AddDeviceRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Applies the configuration for a device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ApplyDeviceConfigurationResponse> ApplyDeviceConfiguration(ApplyDeviceConfigurationRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ApplyDeviceConfigurationAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Updates a room
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RoomResponse> UpdateRoom(UpdateRoomRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateRoomAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes a device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteDeviceResponse> DeleteDevice(DeleteDeviceRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Update the settings of a remote
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoteResponse> UpdateRemote(UpdateRemoteRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateRemoteAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Adds a Talvetor Button to the system
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddTalvetorButtonResponse> AddTalvetorButton(AddTalvetorButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddTalvetorButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Adds an Enocean Button to the system
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddEnoceanButtonResponse> AddEnoceanButton(AddEnoceanButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddEnoceanButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Applies the configuration for a Enocean button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ApplyEnoceanButtonConfigurationResponse> ApplyEnoceanButtonConfiguration(ApplyEnoceanButtonConfigurationRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ApplyEnoceanButtonConfigurationAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes a Talvetor Button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteTalvetorButtonResponse> DeleteTalvetorButton(DeleteTalvetorButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteTalvetorButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Update the settings of a enocean button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateEnoceanButtonResponse> UpdateEnoceanButton(UpdateEnoceanButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateEnoceanButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes an Enocean button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteEnoceanButtonResponse> DeleteEnoceanButton(DeleteEnoceanButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteEnoceanButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Applies the configuration for a Talvetor button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ApplyTalvetorButtonConfigurationResponse> ApplyTalvetorButtonConfiguration(ApplyTalvetorButtonConfigurationRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ApplyTalvetorButtonConfigurationAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Moves a remote to another room (or unassociates it from room)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<MoveRemoteResponse> MoveRemote(MoveRemoteRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.MoveRemoteAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Removes a remote to another room
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<RemoveRemoteFromRoomResponse> RemoveRemoteFromRoom(RemoveRemoteFromRoomRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.RemoveRemoteFromRoomAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Updates a device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateDeviceResponse> UpdateDevice(UpdateDeviceRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Updates a talvetor button
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateTalvetorButtonResponse> UpdateTalvetorButton(UpdateTalvetorButtonRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateTalvetorButtonAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Adds a scenario to the plant
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AddScenarioResponse> AddScenario(AddScenarioRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AddScenarioAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Deletes a scenario
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DeleteScenarioResponse> DeleteScenario(DeleteScenarioRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.DeleteScenarioAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Updates a scenario
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<UpdateScenarioResponse> UpdateScenario(UpdateScenarioRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.UpdateScenarioAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Associate a device that was previously deleted
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AssociateAgainResponse> AssociateAgain(AssociateAgainRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.AssociateAgainAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Replaces a device (hardware) with another of the same type
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ReplaceDeviceResponse> ReplaceDevice(ReplaceDeviceRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ReplaceDeviceAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Clears clients into each plant device as indicated by ClientInfo in request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ClearClientsResponse> ClearClients(ClearClientsRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.ClearClientsAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }
    }
}
