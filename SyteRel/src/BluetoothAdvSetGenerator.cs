/*
 * Turns device requests (action, sequence, brightness, switch, open and close) into
 * BluetoothAdvSet buffer lists for a device chosen by its Tag. Each public Generate method
 * switches on device.Tag and then does one of three things: it logs a warning and returns null, it
 * throws NotSupportedException for a tag it does not list, or it calls a private helper. For the
 * 13xx-family tags it first reads the channel's function code through ExtractFunction and resolves
 * it with Device13xxFunction.ByCode. The helpers build an encoder from the device, the key and the
 * shared keyStore, await one or two encode calls, and wrap the results in order. Callers must
 * check the returned Task for null before awaiting it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarlaVia;
using PelraRio.Grpc.Common.Model.V1;
using Microsoft.Extensions.Logging;

namespace SyteRel
{
    /// <summary>
    /// Holds no per-request state; its only fields are the two readonly dependencies set in the
    /// constructor.
    /// </summary>
    public class BluetoothAdvSetGenerator
    {
        /// <summary>
        /// Gets a warning on every refusal path. Those paths return null without an exception, so
        /// this log line is the only record of why a request produced nothing.
        /// </summary>
        private readonly ILogger<BluetoothAdvSetGenerator> logger;

        /// <summary>
        /// Passed to BleDeviceEncoder.CreateWithKey on every helper call, together with the
        /// caller's key. It is not read anywhere else in this class.
        /// </summary>
        private readonly IKeyStore keyStore;

        /// <summary>
        /// Stores both dependencies as given; nothing here checks them for null.
        /// </summary>
        public BluetoothAdvSetGenerator(IKeyStore keyStore, ILogger<BluetoothAdvSetGenerator> logger)
        {
            this.logger = logger;
            this.keyStore = keyStore;
        }

        /// <summary>
        /// Produces a single press buffer from EncodeButton(channel, true). The factory result is
        /// cast to Device13xxEncoder, and the explicit cast throws InvalidCastException if
        /// CreateWithKey returns another encoder type for this device. Start Action, Start Open and
        /// Start Close use this helper.
        /// </summary>
        private async Task<BluetoothAdvSet> GenerateDevice13xxButtonPressed(IKey key, IDevice device, int channel)
        {
            var encoder = (Device13xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodeButton(channel, true);

            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand },
            };
        }

        /// <summary>
        /// Builds a press followed by a release on one channel. Both buffers come from the same
        /// encoder instance, which is created once per call.
        /// </summary>
        private async Task<BluetoothAdvSet> GenerateDevice13xxButtonClick(IKey key, IDevice device, int channel)
        {
            var encoder = (Device13xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodeButton(channel, true);

            // Awaited only after the press completes, so Buffers holds the true buffer at index 0
            // and the false buffer at index 1.
            var secondComamnd = await encoder.EncodeButton(channel, false);
            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand, secondComamnd },
            };
        }

        /// <summary>
        /// Encodes one percentage buffer for 13S2. The encoder is cast to Device13xxEncoder and
        /// held as BleDeviceWithPercentageEncoder, so the call goes through that type's
        /// EncodePercentage. The first argument is fixed at 1 and percentage is passed on with no
        /// range check here; for example, an OpenPercent of 40 becomes EncodePercentage(1, 40).
        /// </summary>
        private async Task<BluetoothAdvSet> Generate13S2OpenPercentCommand(IKey key, IDevice device, int percentage)
        {
            BleDeviceWithPercentageEncoder encoder = (Device13xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodePercentage(1, percentage);

            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand },
            };
        }

        /// <summary>
        /// Builds the same press-then-release pair as GenerateDevice13xxButtonClick, but the
        /// factory result must be a Device15xxEncoder. Switch On and Switch Off reach this helper
        /// for 1571, 1521 and 1521LED.
        /// </summary>
        private async Task<BluetoothAdvSet> GenerateDevice15xxButtonClick(IKey key, IDevice device, int channel)
        {
            var encoder = (Device15xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodeButton(channel, true);

            var secondComamnd = await encoder.EncodeButton(channel, false);
            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand, secondComamnd },
            };
        }

        /// <summary>
        /// Produces a single release buffer, the counterpart of GenerateDevice13xxButtonPressed.
        /// Each Stop method calls it with the same channel that its Start counterpart presses.
        /// </summary>
        private async Task<BluetoothAdvSet> GenerateDevice13xxButtonReleased(IKey key, IDevice device, int channel)
        {
            var encoder = (Device13xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodeButton(channel, false);

            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand },
            };
        }

        /// <summary>
        /// Handles percentages for the 15xx tags and is reached only from
        /// GenerateSetBrightnessCommand. Like the 13S2 helper, it fixes the first EncodePercentage
        /// argument at 1; for example, a Brightness of 75 becomes EncodePercentage(1, 75).
        /// </summary>
        private async Task<BluetoothAdvSet> Generate15xxCommandWithPercentage(IKey key, IDevice device, int percentage)
        {
            BleDeviceWithPercentageEncoder encoder = (Device15xxEncoder)BleDeviceEncoder.CreateWithKey(device, key, keyStore);

            var firstCommand = await encoder.EncodePercentage(1, percentage);

            return new BluetoothAdvSet
            {
                Buffers = new[] { firstCommand },
            };
        }

        /// <summary>
        /// Treats a missing channel as channel 1. A request with Channel null queries
        /// GetDeviceChannelFunction(1), and Channel 3 queries channel 3. Every 13xx branch below
        /// rejects a null result before reading function.Value, because reading Value of a null
        /// int? throws InvalidOperationException.
        /// </summary>
        private static int? ExtractFunction(IDevice device, int? channel)
        {
            return device.GetDeviceChannelFunction(channel ?? 1);
        }

        /// <summary>
        /// Only 1372, 1321 and 1322 can succeed, and only when the channel's function is RM, LE,
        /// ME, MP or FZ; success yields a single press buffer. ExtractFunction runs before the
        /// switch, so it is evaluated for every tag, including tags that only log or throw.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStartActionCommand(StartActionCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var userChannel = request.Channel;
            var function = ExtractFunction(device, request.Channel);
            switch (tag)
            {
                case "1372":
                case "1321":
                case "1322":
                    // 1321 may omit the channel, but 1372 and 1322 must name one. For example,
                    // 1321 with Channel null reads channel 1's function and presses channel 1,
                    // while 1322 with Channel null stops here. This method does not restrict 1321
                    // to channel 1.
                    if (tag != "1321" && userChannel == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function without channel value.", tag);
                        return null;
                    }

                    // Checked before the lookup because function.Value throws on a null int?.
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function without function value.", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    // A null ByCode result is logged and refused rather than dereferenced for its
                    // Tag.
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // For example, a 1372 on channel 2 configured as LE presses channel 2. The
                    // same device with a function outside this set falls through to the warning
                    // below.
                    if (new string[] { "RM", "LE", "ME", "MP", "FZ" }.Contains(functionModel.Tag))
                    {
                        // By this point userChannel can be null only for 1321, so the fallback to
                        // 1 applies only to that tag.
                        return GenerateDevice13xxButtonPressed(key, device, userChannel ?? 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Action function.", tag, functionModel.Tag);
                    return null;
                // Recognised tags that never support an action log and return null instead of
                // throwing. This lets a caller tell an unsupported action (null) from an unknown
                // tag (exception).
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function.", tag);
                    return null;
                default:
                    // Any tag not listed reaches this line, including null, because a null string
                    // matches no case label. The message concatenates the tag, so a null tag
                    // yields only the prefix.
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Applies the same tag, channel and function checks as GenerateStartActionCommand and
        /// sends the release buffer instead of the press. Because the rules are the same, any
        /// request accepted here is also accepted by Start Action for the same device and channel.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStopActionCommand(StopActionCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var userChannel = request.Channel;
            var function = ExtractFunction(device, request.Channel);
            switch (tag)
            {
                case "1372":
                case "1321":
                case "1322":
                    // Same channel rule as Start Action: 1321 may omit the channel, and 1372 and
                    // 1322 may not.
                    if (tag != "1321" && userChannel == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Stop Action function without channel value.", tag);
                        return null;
                    }

                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function without function value.", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (new string[] { "RM", "LE", "ME", "MP", "FZ" }.Contains(functionModel.Tag))
                    {
                        // Releases the channel resolved the same way as the press in Start Action:
                        // userChannel, or 1 when 1321 omits it.
                        return GenerateDevice13xxButtonReleased(key, device, userChannel ?? 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Stop Action function.", tag, functionModel.Tag);
                    return null;
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Stop Action function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Stop Action function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Only 1372 and 1322 can succeed; 1321 joins 13S2 in the refusal branch. The function is
        /// always read from channel 1, whatever the request holds, and must be one of the S02 to
        /// S08 tags listed. Success sends a click on channel 1.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSequenceSetCommand(SequenceSetCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            // Channel is fixed at 1 for the lookup, so the request's contents never affect which
            // function is checked.
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "1372":
                case "1322":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function without function value.", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // This list shares no tag with the Start and Stop Action list. A channel-1
                    // function can therefore satisfy one list or the other, never both.
                    if (new string[] { "S02", "S03", "S04", "S05", "S06", "S07", "S08" }.Contains(functionModel.Tag))
                    {
                        // Clicks channel 1; GenerateSequenceResetCommand runs the same checks but
                        // clicks channel 2.
                        return GenerateDevice13xxButtonClick(key, device, 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Sequence Set function.", tag, functionModel.Tag);
                    return null;
                case "1321":
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Sequence Set function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Sequence Set function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Uses the same gating as GenerateSequenceSetCommand, including reading the function from
        /// channel 1; only the clicked channel differs. For example, a 1322 configured as S05 gets
        /// a click on channel 2 here and on channel 1 from Sequence Set.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSequenceResetCommand(SequenceResetCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "1372":
                case "1322":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Start Action function without function value.", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (new string[] { "S02", "S03", "S04", "S05", "S06", "S07", "S08" }.Contains(functionModel.Tag))
                    {
                        // Channel 2 is clicked even though the function check used channel 1's
                        // configuration.
                        return GenerateDevice13xxButtonClick(key, device, 2);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Sequence Set function.", tag, functionModel.Tag);
                    return null;
                case "1321":
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Sequence Set function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Sequence Set function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Reverses the usual pattern: the 13xx tags and 13S2 are refused, and only 1571, 1521 and
        /// 1521LED succeed. No function or channel lookup happens; request.Brightness goes straight
        /// to the percentage helper.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSetBrightnessCommand(SetBrightnessCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            switch (tag)
            {
                case "1372":
                case "1321":
                case "1322":
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Set Brightness function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    return Generate15xxCommandWithPercentage(key, device, request.Brightness);
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// The checks run in this order: missing function, then the per-tag channel rule, then the
        /// ByCode lookup, then function-specific limits, and last the allowed-function list. An
        /// accepted 13xx request yields a click on the resolved channel, and 13S2 is refused. The
        /// 15xx tags skip the function checks and need only a channel of null or 1.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSwitchOnCommand(SwitchOnCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var userChannel = request.Channel;
            var function = ExtractFunction(device, request.Channel);
            switch (tag)
            {
                case "1372":
                case "1321":
                case "1322":
                    // Unlike Start Action, the function check comes before the channel check. So a
                    // 1372 with neither a channel nor a channel-1 function logs the function
                    // warning, not the channel warning.
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function without function value.", tag);
                        return null;
                    }

                    // 1372 and 1322 need an explicit channel. 1321 may omit it but otherwise
                    // accepts only channel 1; for example, 1321 with Channel 2 stops here, and
                    // 1321 with Channel null continues on channel 1.
                    if (tag != "1321")
                    {
                        if (userChannel == null)
                        {
                            logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function without channel value.", tag);
                            return null;
                        }
                    }
                    else
                    {
                        if (userChannel != null && userChannel.Value != 1)
                        {
                            logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function with channel value {value}.", tag, userChannel.Value);
                            return null;
                        }
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // RIa, VB and CP are in this list, but the checks below narrow them before the
                    // list is consulted.
                    var supportedSwitchOnFunctions = new string[] { "RI", "RIa", "DE", "BE", "ME", "BP", "MP", "IT", "IP", "VB", "CP" };
                    // VB and CP are limited to channel 1 or no channel. For 1321 the channel rule
                    // above already ensures this, so this check can only refuse a 1372 or 1322
                    // request, such as a 1322 on channel 2 configured as VB.
                    if (functionModel.Tag == "VB" || functionModel.Tag == "CP")
                    {
                        if (userChannel != null && userChannel.Value != 1)
                        {
                            logger.LogWarning("Cannot executed action SwitchOn on device with Tag={DeviceTag} with {Function} on channel {Channel}", tag, functionModel.Tag, userChannel.Value);
                            return null;
                        }
                    }

                    // RIa is accepted for 1321 and 1322 but refused for 1372.
                    if (functionModel.Tag == "RIa" && tag == "1372")
                    {
                        logger.LogWarning("Cannot executed action SwitchOn on device with Tag={DeviceTag} with {Function} ", tag, functionModel.Tag);
                        return null;
                    }

                    // 1321 refuses VB and CP outright, so those functions can succeed only on 1372
                    // or 1322 with channel 1. For example, a 1372 on Channel 1 configured as CP
                    // gets a click on channel 1.
                    if (tag == "1321")
                    {
                        if (functionModel.Tag == "VB" || functionModel.Tag == "CP")
                        {
                            logger.LogWarning("Cannot executed action SwitchOn on device with Tag={DeviceTag} with {Function} ", tag, functionModel.Tag);
                            return null;
                        }
                    }

                    if (supportedSwitchOnFunctions.Contains(functionModel.Tag))
                    {
                        // userChannel is null here only for 1321, which falls back to channel 1.
                        return GenerateDevice13xxButtonClick(key, device, userChannel ?? 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Switch On function.", tag, functionModel.Tag);
                    return null;
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    // The 15xx tags accept only channel null or 1 and are not gated on a function.
                    // For example, 1521 with Channel 2 is refused, and 1521 with Channel null
                    // clicks channel 1.
                    if (userChannel != null && userChannel.Value != 1)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function with channel value {value}.", tag, userChannel.Value);
                        return null;
                    }
                    return GenerateDevice15xxButtonClick(key, device, userChannel ?? 1);
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as GenerateSwitchOnCommand and uses the same
        /// click helpers, so Off differs from On only in which functions it accepts. Here the
        /// accepted set is RI, RIa, IT, IP and VB; DE, BE, ME, BP, MP and CP pass Switch On but are
        /// refused here. For the 15xx tags both methods call the same helper with the same channel.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSwitchOffCommand(SwitchOffCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var userChannel = request.Channel;
            var function = ExtractFunction(device, request.Channel);
            switch (tag)
            {
                case "1372":
                case "1321":
                case "1322":
                    // As in Switch On, the function check comes first, so a missing function is
                    // reported before a missing channel.
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function without function value.", tag);
                        return null;
                    }

                    if (tag != "1321")
                    {
                        if (userChannel == null)
                        {
                            logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function without channel value.", tag);
                            return null;
                        }
                    }
                    else
                    {
                        if (userChannel != null && userChannel.Value != 1)
                        {
                            logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function with channel value {value}.", tag, userChannel.Value);
                            return null;
                        }
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // CP is absent here, so only VB carries the channel-1 restriction below.
                    var supportedSwitchOnFunctions = new string[] { "RI", "RIa", "IT", "IP", "VB" };
                    if (functionModel.Tag == "VB")
                    {
                        if (userChannel != null && userChannel.Value != 1)
                        {
                            logger.LogWarning("Cannot executed action SwitchOff on device with Tag={DeviceTag} with {Function} on channel {Channel}", tag, functionModel.Tag, userChannel.Value);
                            return null;
                        }
                    }

                    // RIa is refused for 1372, the same rule as in Switch On.
                    if (functionModel.Tag == "RIa" && tag == "1372")
                    {
                        logger.LogWarning("Cannot executed action SwitchOff on device with Tag={DeviceTag} with {Function} ", tag, functionModel.Tag);
                        return null;
                    }

                    // 1321 refuses VB, which leaves VB usable only on 1372 or 1322 with channel 1.
                    // For example, 1372 on Channel 1 configured as VB clicks channel 1, while 1321
                    // configured as VB stops here.
                    if (tag == "1321" && functionModel.Tag == "VB")
                    {
                        logger.LogWarning("Cannot executed action SwitchOff on device with Tag={DeviceTag} with {Function} ", tag, functionModel.Tag);
                        return null;
                    }
                    if (supportedSwitchOnFunctions.Contains(functionModel.Tag))
                    {
                        // userChannel is null here only for 1321, which then uses channel 1.
                        return GenerateDevice13xxButtonClick(key, device, userChannel ?? 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Switch On function.", tag, functionModel.Tag);
                    return null;
                case "13S2":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Switch Off function.", tag);
                    return null;
                case "1571":
                case "1521":
                case "1521LED":
                    // Same channel rule as the 15xx branch of Switch On: null or 1 only.
                    if (userChannel != null && userChannel.Value != 1)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} does not support Switch On function with channel value {value}.", tag, userChannel.Value);
                        return null;
                    }
                    return GenerateDevice15xxButtonClick(key, device, userChannel ?? 1);
                default:
                    throw new NotSupportedException("Unkown tag: " + tag);
            }
        }

        /// <summary>
        /// Only 13S2 can succeed, and only with a FirmwareVersion of at least 16. A device
        /// reporting 15 is logged and refused; 16 or above reaches Generate13S2OpenPercentCommand
        /// with request.OpenPercent. No channel or function lookup happens for this command.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateSetOpenPercentCommand(SetOpenPercentCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            // Read once so that the same value is used for the comparison and for the warning
            // text.
            var firmwareVersion = device.FirmwareVersion;
            switch (tag)
            {
                case "13S2":
                    if (firmwareVersion >= 16)
                    {
                        return Generate13S2OpenPercentCommand(key, device, request.OpenPercent);
                    }
                    else
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} and FirmwareVersion={FirmwareVersion} does not support Set Open Percent function.", tag, firmwareVersion);
                        return null;
                    }
                case "1372":
                case "1321":
                case "1322":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Set Open Percent function.", tag);
                    return null;
                default:
                    // Unlisted tags, null included, throw here as in the other methods.
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Sends a single press on channel 1. 13S2 gets it unconditionally, 1372 only when channel
        /// 1's function is TP, and the other listed tags are refused. The Close methods follow the
        /// same pattern on channel 2, and each Stop variant sends the release instead of the press.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStartOpenCommand(StartOpenCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    // 13S2 is not gated on a channel function.
                    return GenerateDevice13xxButtonPressed(key, device, 1);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // TP is the only function accepted for 1372 here. For example, a 1372
                    // configured as RI on channel 1 falls through to the warning below.
                    if (functionModel.Tag == "TP")
                    {
                        return GenerateDevice13xxButtonPressed(key, device, 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Release counterpart of GenerateStartOpenCommand with the same gating. Both use channel
        /// 1, so the release goes to the channel that Start Open pressed.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStopOpenCommand(StopOpenCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonReleased(key, device, 1);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    // Same lookup and null refusal as in the other 13xx branches.
                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (functionModel.Tag == "TP")
                    {
                        return GenerateDevice13xxButtonReleased(key, device, 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }


        /// <summary>
        /// Uses the same gating as Start Open (13S2 always, 1372 only with TP) but presses channel
        /// 2. The function is still read from channel 1, even though the press goes to channel 2.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStartCloseCommand(StartCloseCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonPressed(key, device, 2);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // The TP check uses channel 1's function, and the press that follows targets
                    // channel 2.
                    if (functionModel.Tag == "TP")
                    {
                        return GenerateDevice13xxButtonPressed(key, device, 2);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Release counterpart of GenerateStartCloseCommand with the same gating. Both use channel
        /// 2, so the release goes to the channel that Start Close pressed.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStopCloseCommand(StopCloseCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonReleased(key, device, 2);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (functionModel.Tag == "TP")
                    {
                        // Releases channel 2 to match the press sent by Start Close.
                        return GenerateDevice13xxButtonReleased(key, device, 2);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Sends a complete press-then-release click on channel 1 rather than a lone press, under
        /// the same tag and TP gating as Start Open.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateOpenFullCommand(OpenFullCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonClick(key, device, 1);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    // Only TP passes for 1372, as in the other open and close methods.
                    if (functionModel.Tag == "TP")
                    {
                        return GenerateDevice13xxButtonClick(key, device, 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Its gating, helper and channel are the same as GenerateOpenFullCommand's. It also sends
        /// a click on channel 1, not a lone release.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStopOpenFullCommand(StopOpenFullCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonClick(key, device, 1);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (functionModel.Tag == "TP")
                    {
                        // Calls the same click helper as Open Full, on channel 1.
                        return GenerateDevice13xxButtonClick(key, device, 1);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Sends a click on channel 2 under the same tag and TP gating as Open Full. 13S2 is
        /// accepted without a function check.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateCloseFullCommand(CloseFullCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonClick(key, device, 2);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (functionModel.Tag == "TP")
                    {
                        // Clicks channel 2 after the TP check on channel 1's function.
                        return GenerateDevice13xxButtonClick(key, device, 2);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }

        /// <summary>
        /// Its gating, helper and channel are the same as GenerateCloseFullCommand's. It also sends
        /// a click on channel 2, not a lone release.
        /// </summary>
        public Task<BluetoothAdvSet> GenerateStopCloseFullCommand(StopCloseFullCommandRequest request, IKey key, IDevice device)
        {
            var tag = device.Tag;
            var function = ExtractFunction(device, 1);
            switch (tag)
            {
                case "13S2":
                    return GenerateDevice13xxButtonClick(key, device, 2);
                case "1372":
                    if (function == null)
                    {
                        logger.LogWarning("Device with Tag={DeviceTag} not configured with a function", tag);
                        return null;
                    }

                    var functionModel = Device13xxFunction.ByCode[function.Value];
                    if (functionModel == null)
                    {
                        logger.LogWarning("Unable to find function: {function}", function);
                        return null;
                    }

                    if (functionModel.Tag == "TP")
                    {
                        // Calls the same click helper as Close Full, on channel 2.
                        return GenerateDevice13xxButtonClick(key, device, 2);
                    }

                    logger.LogWarning("Device with Tag={DeviceTag} configured with {Function} does not support Start Open function.", tag, functionModel.Tag);
                    return null;
                case "1322":
                case "1321":
                case "1571":
                case "1521":
                case "1521LED":
                    logger.LogWarning("Device with Tag={DeviceTag} does not support Start Open function.", tag);
                    return null;
                default:
                    throw new NotSupportedException("Unkonw tag: " + tag);
            }
        }
    }
}
