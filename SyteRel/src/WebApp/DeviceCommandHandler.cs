/*
 * Routes one web app command message to the component that carries it out, chosen by the message's
 * action string. Most actions go to yeslyActionManager, which gets a selector for the matching
 * command field and, for all but scenario execution, a matching method of
 * bluetoothAdvSetGenerator. The mode and schedule actions are first parsed from the payload here,
 * then passed to blissActionManager together with a static Bliss2ConfigurationUpdater method.
 * Gateway reboot uses the generic path inherited from BaseGrpcHandler, and any action without a
 * case ends in an exception to the caller.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using PelraRio.Grpc.Common.Model.V1;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Gives the ability for the Webapp to send commands to the SyteRel gateway.
    /// </summary>
    public class DeviceCommandHandler : BaseGrpcHandler, IWebMessageHandler
    {
        /// <summary>
        /// A public constant's value is fixed at compile time into every assembly that references
        /// it, so changing it means rebuilding those assemblies.
        /// </summary>
        public const string Id = "command-handler";
        /// <summary>
        /// These fields are set once in the constructor and never reassigned. Handle picks one
        /// manager per action, and bluetoothAdvSetGenerator only supplies method groups for the
        /// Yesly cases.
        /// </summary>
        private readonly BluetoothAdvSetGenerator bluetoothAdvSetGenerator;
        private readonly YeslyActionManager yeslyActionManager;
        private readonly BlissActionManager blissActionManager;
        private readonly ILogger<DeviceCommandHandler> logger;

        /// <summary>
        /// grpcService and authenticationService go straight to the base constructor without a
        /// check here. The other four dependencies are rejected if null, so a missing registration
        /// fails when the handler is built rather than on the first message.
        /// </summary>
        public DeviceCommandHandler(GrpcService grpcService, BluetoothAdvSetGenerator bluetoothAdvSetGenerator,
            AuthenticationService authenticationService, YeslyActionManager yeslyActionManager, BlissActionManager blissActionManager, ILogger<DeviceCommandHandler> logger) :
            base(grpcService, authenticationService)
        {
            this.bluetoothAdvSetGenerator = bluetoothAdvSetGenerator ?? throw new ArgumentNullException(nameof(bluetoothAdvSetGenerator));
            this.yeslyActionManager = yeslyActionManager ?? throw new ArgumentNullException(nameof(yeslyActionManager));
            this.blissActionManager = blissActionManager ?? throw new ArgumentNullException(nameof(blissActionManager));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Each call handles one message and awaits the chosen manager before returning, so parse
        /// and processing exceptions reach the caller.
        /// </summary>
        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // In System.Text.Json, MaxDepth = 0 means the default depth limit of 64, not zero.
            // These options are used only by the three set-mode cases. The other cases parse the
            // payload elsewhere or with the protobuf parser.
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                MaxDepth = 0
            };
            // The converter is registered so that values of the type it handles inside the
            // set-mode requests are read through it instead of the serializer's default behaviour.
            options.Converters.Add(new TimestampJsonConverter());

            // The whole message is passed as a structured log value and is only rendered when
            // trace logging is enabled.
            logger.LogTrace("Handling command execution request: {message}", message);
            // Matching is exact and case-sensitive. A null or unknown HandlerAction falls through
            // to default.
            switch (message.HandlerAction)
            {
                case "start-action":
                    // The type argument picks the request type, the lambda picks this action's
                    // command field, and the method group supplies the matching generator. Every
                    // Yesly case down to stop-close-full repeats this shape, so a new action needs
                    // all three kept in step.
                    await yeslyActionManager.ProcessCommandRequest<StartActionCommandRequest>(message, manager, c => c.StartAction,
                        bluetoothAdvSetGenerator.GenerateStartActionCommand, cancellationToken);
                    break;
                case "stop-action":
                    await yeslyActionManager.ProcessCommandRequest<StopActionCommandRequest>(message, manager, c => c.StopAction,
                        bluetoothAdvSetGenerator.GenerateStopActionCommand, cancellationToken);
                    break;
                case "sequence-set":
                    await yeslyActionManager.ProcessCommandRequest<SequenceSetCommandRequest>(message, manager, c => c.SequenceSet,
                        bluetoothAdvSetGenerator.GenerateSequenceSetCommand, cancellationToken);
                    break;
                case "sequence-reset":
                    await yeslyActionManager.ProcessCommandRequest<SequenceResetCommandRequest>(message, manager, c => c.SequenceReset,
                        bluetoothAdvSetGenerator.GenerateSequenceResetCommand, cancellationToken);
                    break;
                case "set-brightness":
                    await yeslyActionManager.ProcessCommandRequest<SetBrightnessCommandRequest>(message, manager, c => c.SetBrightness,
                        bluetoothAdvSetGenerator.GenerateSetBrightnessCommand, cancellationToken);
                    break;
                case "switch-on":
                    await yeslyActionManager.ProcessCommandRequest<SwitchOnCommandRequest>(message, manager, c => c.SwitchOn,
                        bluetoothAdvSetGenerator.GenerateSwitchOnCommand, cancellationToken);
                    break;
                case "switch-off":
                    await yeslyActionManager.ProcessCommandRequest<SwitchOffCommandRequest>(message, manager, c => c.SwitchOff,
                        bluetoothAdvSetGenerator.GenerateSwitchOffCommand, cancellationToken);
                    break;
                case "set-open-percent":
                    await yeslyActionManager.ProcessCommandRequest<SetOpenPercentCommandRequest>(message, manager, c => c.SetOpenPercent,
                        bluetoothAdvSetGenerator.GenerateSetOpenPercentCommand, cancellationToken);
                    break;
                case "start-open":
                    await yeslyActionManager.ProcessCommandRequest<StartOpenCommandRequest>(message, manager, c => c.StartOpen,
                        bluetoothAdvSetGenerator.GenerateStartOpenCommand, cancellationToken);
                    break;
                case "stop-open":
                    await yeslyActionManager.ProcessCommandRequest<StopOpenCommandRequest>(message, manager, c => c.StopOpen,
                        bluetoothAdvSetGenerator.GenerateStopOpenCommand, cancellationToken);
                    break;
                case "start-close":
                    await yeslyActionManager.ProcessCommandRequest<StartCloseCommandRequest>(message, manager, c => c.StartClose,
                        bluetoothAdvSetGenerator.GenerateStartCloseCommand, cancellationToken);
                    break;
                case "stop-close":
                    await yeslyActionManager.ProcessCommandRequest<StopCloseCommandRequest>(message, manager, c => c.StopClose,
                        bluetoothAdvSetGenerator.GenerateStopCloseCommand, cancellationToken);
                    break;
                case "open-full":
                    await yeslyActionManager.ProcessCommandRequest<OpenFullCommandRequest>(message, manager, c => c.OpenFull,
                        bluetoothAdvSetGenerator.GenerateOpenFullCommand, cancellationToken);
                    break;
                case "stop-open-full":
                    await yeslyActionManager.ProcessCommandRequest<StopOpenFullCommandRequest>(message, manager, c => c.StopOpenFull,
                        bluetoothAdvSetGenerator.GenerateStopOpenFullCommand, cancellationToken);
                    break;
                case "close-full":
                    await yeslyActionManager.ProcessCommandRequest<CloseFullCommandRequest>(message, manager, c => c.CloseFull,
                        bluetoothAdvSetGenerator.GenerateCloseFullCommand, cancellationToken);
                    break;
                case "stop-close-full":
                    await yeslyActionManager.ProcessCommandRequest<StopCloseFullCommandRequest>(message, manager, c => c.StopCloseFull,
                        bluetoothAdvSetGenerator.GenerateStopCloseFullCommand, cancellationToken);
                    break;
                case "execute-scenario":
                    // This overload takes no generator method, so scenario activation reaches
                    // yeslyActionManager without any bluetoothAdvSetGenerator step.
                    await yeslyActionManager.ProcessCommandRequest(message, manager, c => c.ActivateScenario,
                        cancellationToken);
                    break;
                case "set-mode-off":
                    // Unlike the Yesly cases, the request is deserialized here before the call. A
                    // malformed payload throws JsonException before blissActionManager runs, and a
                    // payload of literal null passes a null request on.
                    await blissActionManager.ProcessCommandRequest(message, manager, JsonSerializer.Deserialize<SetModeOffCommandRequest>(message.Payload, options), c => c.SetModeOff,
                        Bliss2ConfigurationUpdater.SetModeOff, cancellationToken);
                    break;
                case "set-mode-auto":
                    await blissActionManager.ProcessCommandRequest(message, manager, JsonSerializer.Deserialize<SetModeAutoCommandRequest>(message.Payload, options), c => c.SetModeAuto,
                        Bliss2ConfigurationUpdater.SetModeAuto, cancellationToken);
                    break;
                case "set-mode-manual":
                    await blissActionManager.ProcessCommandRequest(message, manager, JsonSerializer.Deserialize<SetModeManualCommandRequest>(message.Payload, options), c => c.SetModeManual,
                        Bliss2ConfigurationUpdater.SetModeManual, cancellationToken);
                    break;
                case "set-schedule":
                    // set-schedule uses the protobuf Parser.ParseJson instead of System.Text.Json.
                    // The options and converter above don't apply, and the payload must follow
                    // protobuf's JSON mapping.
                    await blissActionManager.ProcessCommandRequest(message, manager, SetScheduleCommandRequest.Parser.ParseJson(message.Payload), c => c.SetSchedule,
                        Bliss2ConfigurationUpdater.SetSchedule, cancellationToken);
                    break;
                case "reboot-gateway":
                    // The inherited generic path takes RebootGatewayCommandRequest.Parser and uses
                    // CommandResponse as the response type. The final true is passed to
                    // HandleGenericMessage as given.
                    await HandleGenericMessage<RebootGatewayCommandRequest, CommandResponse>(manager, message, RebootGatewayCommandRequest.Parser,
                        c => c.RebootGateway, cancellationToken, true);
                    break;
                default:
                    // For example, "Start-Action" matches no case and throws "Action not
                    // supported: Start-Action". With a null action, the text ends right after the
                    // colon and space.
                    throw new NotImplementedException("Action not supported: " + message.HandlerAction);
            }
        }
    }
}
