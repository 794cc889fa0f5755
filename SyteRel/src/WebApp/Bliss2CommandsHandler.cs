/*
 * Sends device command messages from the web layer to gRPC calls. Handle reads the message's
 * HandlerAction string and matches it against the constants in the nested actions class. It then
 * passes the matching request parser and a selector for the client method to the inherited
 * HandleGenericMessage. Every action uses CommandResponse as its reply type, and an unknown action
 * throws.
 */
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Common.Model.V1;
using Gluon;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class Bliss2CommandsHandler : BaseGrpcHandler, IWebMessageHandler
    {
        public const string Id = "bliss2-commands-handler";
        private readonly ILogger<Bliss2CommandsHandler> logger;

        public Bliss2CommandsHandler(AuthenticationService authenticationService,
                                      GrpcService grpcService,
                                      ILogger<Bliss2CommandsHandler> logger) : base(grpcService, authenticationService)
        {
            // A null logger is rejected here with ArgumentNullException; by this point the base
            // constructor has already received the gRPC and authentication services.
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Exactly one case runs for each message, and that case awaits a single
        /// HandleGenericMessage call that receives the caller's cancellation token.
        /// </summary>
        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {

                case Bliss2CommandsHandlerActions.SetThermalInertia:
                    // Each case supplies three pieces: the request type, the protobuf parser that
                    // reads that type from the message, and a lambda that returns a client method
                    // group without calling it. HandleGenericMessage decides when to invoke that
                    // method.
                    await HandleGenericMessage<SetThermalInertiaCommandRequest, CommandResponse>(manager, message, SetThermalInertiaCommandRequest.Parser, client => client.SetThermalInertia, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.SetThermalDifference:
                    // The action value "set-thermal-difference" maps to the
                    // SetTemperatureDifferential request and client method, so the wire name and
                    // the gRPC name differ here.
                    await HandleGenericMessage<SetTemperatureDifferentialCommandRequest, CommandResponse>(manager, message, SetTemperatureDifferentialCommandRequest.Parser, client => client.SetTemperatureDifferential, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.Identify:
                    await HandleGenericMessage<IdentifyDeviceCommandRequest, CommandResponse>(manager, message, IdentifyDeviceCommandRequest.Parser, client => client.IdentifyDevice, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.SetDisplayBrightness:
                    await HandleGenericMessage<SetDisplayBrightnessCommandRequest, CommandResponse>(manager, message, SetDisplayBrightnessCommandRequest.Parser, client => client.SetDisplayBrightness, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.Calibrate:
                    await HandleGenericMessage<CalibrateDeviceCommandRequest, CommandResponse>(manager, message, CalibrateDeviceCommandRequest.Parser, client => client.CalibrateDevice, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.SetTemperatureOffset:
                    await HandleGenericMessage<SetTemperatureOffsetCommandRequest, CommandResponse>(manager, message, SetTemperatureOffsetCommandRequest.Parser, client => client.SetTemperatureOffset, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.SetPowerSupply:
                    // The action value "set-power-supply" maps to SetPowerSupplyMode, so the
                    // request type must match the client method chosen in the lambda.
                    await HandleGenericMessage<SetPowerSupplyModeCommandRequest, CommandResponse>(manager, message, SetPowerSupplyModeCommandRequest.Parser, client => client.SetPowerSupplyMode, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.SetModeLocked:
                    await HandleGenericMessage<SetModeLockedCommandRequest, CommandResponse>(manager, message, SetModeLockedCommandRequest.Parser, client => client.SetModeLocked, cancellationToken);
                    break;

                case Bliss2CommandsHandlerActions.UpdateActuatorParameters:
                    // The action value "update-actuator-parameters" maps to the
                    // humidity-parameters call, and its request type does not follow the Command
                    // naming of the other cases.
                    await HandleGenericMessage<UpdateBliss2ActuatorHumidityParamsRequest, CommandResponse>(manager, message, UpdateBliss2ActuatorHumidityParamsRequest.Parser, client => client.UpdateBliss2ActuatorHumidityParams, cancellationToken);
                    break;

                default:
                    // A string switch compares values exactly and is case-sensitive, so "Identify"
                    // does not match "identify". Adding an action needs both a new constant and a
                    // new case, or it ends up here.
                    throw new ApplicationException($"Action not handled from Bliss2ConfigurationHandler. Action={message.HandlerAction}");
            }
        }

        /// <summary>
        /// These constants are the HandlerAction values the switch compares against, so a client
        /// must send them exactly as written.
        /// </summary>
        public static class Bliss2CommandsHandlerActions
        {
            public const string SetThermalInertia = "set-thermal-inertia";
            public const string SetThermalDifference = "set-thermal-difference";
            public const string Identify = "identify";
            public const string SetDisplayBrightness = "set-display-brightness";
            public const string Calibrate = "calibrate";
            public const string SetTemperatureOffset = "set-temperature-offset";
            public const string SetPowerSupply = "set-power-supply";
            public const string SetModeLocked = "set-mode-locked";
            public const string UpdateActuatorParameters = "update-actuator-parameters";
        }
    }
}
