/*
 * Runs Bluetooth work on one background loop and turns received LE advertisements into plant
 * notifications for the web view. Start launches BluetoothWorkerLoop and a periodic timer. Resume
 * enables a low-latency scan and subscribes HandleAdvReceived; Pause does the reverse and then
 * waits until the loop acknowledges the pause. EnqueueCommand and the timer's droppable actions
 * add items to a blocking queue. The loop takes one item at a time, runs it on the UI thread and
 * waits for its completion source before taking the next. pauseSemaphore guards the isPaused and
 * pauseTcs state shared between Pause, Resume and the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using GarlaVia.Mobile;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.Model;
using Microsoft.Extensions.Logging;
using BlissDevice = SyteRel.Model.BlissDevice;

namespace SyteRel.WebApp;

public class BluetoothQueue
{
    /// <summary>
    /// A BlockingCollection over a ConcurrentQueue keeps items in FIFO order and lets Take block
    /// until an item arrives or its token cancels.
    /// </summary>
    private readonly BlockingCollection<BluetoothQueueItem> MessageQueue = new(new ConcurrentQueue<BluetoothQueueItem>());
    private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
    private readonly IPlatformService platformService;
    private readonly WebMessageManager webMessageManager;
    private readonly PlantDataCache plantDataCache;
    private readonly ILogger<BluetoothQueue> logger;

    /// <summary>
    /// Starts as true, so the loop idles and timer ticks do nothing until Resume is called.
    /// </summary>
    private bool isPaused = true;
    /// <summary>
    /// Created by Pause and completed by the worker loop on its next paused iteration. Pause
    /// therefore returns only after the loop has seen the pause.
    /// </summary>
    private TaskCompletionSource<bool>? pauseTcs;
    private CancellationTokenSource? loopCts;

    /// <summary>
    /// The last five advertisement payloads are kept in a ring buffer to skip repeats.
    /// receivedAdvNextIndex is the next slot to overwrite, and totalReceivedAdvs counts filled
    /// slots up to five.
    /// </summary>
    private const int MaxAdvStorage = 5;
    private readonly byte[][] lastReceivedAdvs = new byte[MaxAdvStorage][];
    private int receivedAdvNextIndex = 0;
    private int totalReceivedAdvs = 0;
    private readonly SemaphoreSlim pauseSemaphore = new SemaphoreSlim(1, 1);

    /// <summary>
    /// The timer is created without a due time, so it does not fire until Start calls Change.
    /// </summary>
    private readonly Timer timer;

    public BluetoothQueue(IBluetoothServiceAccessor bluetoothServiceAccessor, WebMessageManager webMessageManager,
        PlantDataCache plantDataCache, IPlatformService platformService, ILogger<BluetoothQueue> logger)
    {
        this.bluetoothServiceAccessor = bluetoothServiceAccessor ??
                                        throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
        this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
        this.webMessageManager = webMessageManager ?? throw new ArgumentNullException(nameof(webMessageManager));
        this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));

        timer = new Timer(HandleTimerTick);
    }

    /// <summary>
    /// For each valid advertisement, the handler drops byte-identical repeats of recent payloads.
    /// It continues only when the address matches a cached device with the same tag that belongs to
    /// the current plant. It then sends a plant-notification with both channel statuses and the
    /// channel 1 value. Exceptions are caught and logged, since no caller awaits this event
    /// handler.
    /// </summary>
    private async void HandleAdvReceived(object? e, ScanResultEventArgs result)
    {
        try
        {
            // Sending the notification is limited to 5 seconds.
            var cts = new CancellationTokenSource();
            cts.CancelAfter(TimeSpan.FromSeconds(5));

            var cancellationToken = cts.Token;

            if (result.Device.IsValidAdv())
            {
                var process = true;
                var data = result.Device.Data;

                // Example: after seven advertisements A to G, the slots hold F, G, C, D, E and the
                // next index is 2. A new D matches slot 3 and is skipped, but it is still written
                // into slot 2 below.
                for (var i = 0; i < Math.Min(MaxAdvStorage, totalReceivedAdvs); i++)
                    if (data.SequenceEqual(lastReceivedAdvs[i % MaxAdvStorage]))
                    {
                        logger.LogTrace("Found adv that has been already processed, skipping it");
                        process = false;
                    }

                // The payload is recorded even when it is a repeat, so a repeated advertisement
                // stays in the window longer.
                lastReceivedAdvs[receivedAdvNextIndex] = data;
                receivedAdvNextIndex++;
                receivedAdvNextIndex %= MaxAdvStorage;
                if (totalReceivedAdvs < MaxAdvStorage)
                    totalReceivedAdvs++;

                if (!process)
                    return;

                // The advertised address is used as the device serial for the lookup.
                var existingDevice = plantDataCache.GetDeviceBySerial(result.Device.Address);
                var plantId = plantDataCache.GetCurrentPlantId();
                if (existingDevice == null)
                {
                    logger.LogDebug(
                        "Searching for device {address}, but device cannot be found",
                        result.Device.Address);
                    return;
                }

                if (existingDevice.Tag != result.Device.Tag)
                {
                    logger.LogWarning(
                        "Expecting device {address} to be {storedTag}, but found {actualTag}",
                        result.Device.Address, existingDevice.Tag, result.Device.Tag);
                    return;
                }

                if (!existingDevice.PlantId.Equals(plantId))
                {
                    logger.LogDebug(
                        "Found device {address}, but it does not belong to current plant",
                        result.Device.Address);
                    return;
                }

                logger.LogDebug("Processing adv for device {address}", result.Device.Address);

                var deviceTag = result.Device.Tag;
                var channelStatus1 = BleDeviceSupport.GetDeviceChannelStatus(deviceTag, data, 1);
                var channelStatus2 = BleDeviceSupport.GetDeviceChannelStatus(deviceTag, data, 2);
                var value1 = BleDeviceSupport.GetDeviceChannelValue(deviceTag, data, 1);
                
                // Serialized with default JsonSerializer options, so property names stay
                // PascalCase (PlantId, Devices and so on), unlike the camelCase replies in
                // BlissActionManager.
                var deviceNotification = new
                {
                    PlantId = plantId,
                    Result = RequestResult.Success,
                    Gateways = Array.Empty<int>(),
                    Devices = new[]
                    {
                        new
                        {
                            Tag = deviceTag,
                            Id = existingDevice.Id,
                            Status1 = channelStatus1.ToGrpcDeviceStatus(),
                            Status2 = channelStatus2.ToGrpcDeviceStatus(),
                            Value = value1
                        }
                    },
                    NotificationStatus = NotificationStatusType.NotificationCompleted,
                    Errors = Array.Empty<int>()
                };

                // No Id is set; the web side routes this message by HandlerId and HandlerAction.
                await webMessageManager.SendMessage(new HostMessageData
                {
                    Action = HostMessageAction.ProcessCommand,
                    HandlerAction = "plant-notification",
                    HandlerId = "plant-handler",
                    Payload = JsonSerializer.Serialize(deviceNotification)
                }, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Unexpected exception while processing adv");
        }
    }

    /// <summary>
    /// The first timer tick comes 5 s after Start, then every 60 s. The loop token is passed as the
    /// state argument, which BluetoothWorkerLoop casts back to a CancellationToken. It is also
    /// passed as StartNew's token, so a token that is already cancelled keeps the loop from being
    /// scheduled.
    /// </summary>
    public void Start()
    {
        loopCts = new CancellationTokenSource();
        timer.Change(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(60));

        try
        {
            Task.Factory.StartNew(BluetoothWorkerLoop, loopCts.Token, loopCts.Token);
        }
        catch (Exception e)
        {
            logger.LogWarning(e, "Cannot start bluetooth queue");
        }
    }

    /// <summary>
    /// Cancelling ends the loop's while condition and interrupts a pending Take. Change(-1, -1)
    /// makes both due time and period infinite, so ticks stop. A second call does nothing once
    /// loopCts is null.
    /// </summary>
    public void Stop()
    {
        if (loopCts == null) return;
        loopCts.Cancel();
        loopCts = null;
        
        timer.Change(-1, -1);
    }

    /// <summary>
    /// Returns at once if already paused; the finally block still releases the semaphore. Otherwise
    /// it disables the scan, unsubscribes the handler and sets isPaused. Only after releasing the
    /// semaphore does it wait on pauseTcs. The worker loop needs that same semaphore to complete
    /// pauseTcs, so releasing first is required.
    /// </summary>
    public async Task Pause(CancellationToken cancellationToken)
    {
        await pauseSemaphore.WaitAsync(cancellationToken);
        logger.LogInformation("Pausing bluetooth listen");
        TaskCompletionSource<bool>? waitTcs = null;

        try
        {
            if (isPaused)
                return;

            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            if (bluetoothService != null)
            {
                await bluetoothService.DisableLeScan();
                bluetoothService.ScanResultReceived -= HandleAdvReceived;
            }
            
            isPaused = true;
            // If an earlier pause's source has not been completed by the loop yet, it is reused,
            // so both waiting callers are released together.
            waitTcs = pauseTcs ??= new TaskCompletionSource<bool>();
        }
        catch (Exception e)
        {
            logger.LogWarning(e, "Unexpected exception during bluetooth queue pause");
        }
        finally
        {
            pauseSemaphore.Release();
        }
        
        if (waitTcs != null)
            await waitTcs.Task;
    }

    /// <summary>
    /// Uses LowLatency scanning, where the scanner class uses Balanced. If GetBluetoothService
    /// returns null, isPaused still becomes false, so the loop and timer run without any scan
    /// events.
    /// </summary>
    public async Task Resume(CancellationToken cancellationToken)
    {
        await pauseSemaphore.WaitAsync(cancellationToken);
        logger.LogInformation("Starting bluetooth listen");

        try
        {
            if (!isPaused)
                return;

            logger.LogTrace("Starting bluetooth listen");
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            if (bluetoothService != null)
            {
                bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.LowLatency);
                bluetoothService.ScanResultReceived += HandleAdvReceived;
            }

            isPaused = false;
        }
        catch (Exception e)
        {
            logger.LogWarning(e, "Unexpected exception during bluetooth queue resume");
        }
        finally
        {
            pauseSemaphore.Release();
        }
    }

    /// <summary>
    /// While paused, the loop completes any pending pauseTcs under the semaphore and checks again
    /// every 200 ms. While running, each Take waits at most 200 ms or until the loop token cancels.
    /// The resulting OperationCanceledException just restarts the iteration, so a pause is noticed
    /// within about 200 ms even when the queue is empty.
    /// </summary>
    public async void BluetoothWorkerLoop(object? state)
    {
        var cancellationToken = (CancellationToken)state!;
        while (!cancellationToken.IsCancellationRequested)
            try
            {
                if (isPaused)
                {
                    await pauseSemaphore.WaitAsync();
                    try
                    {
                        if (pauseTcs != null)
                        {
                            pauseTcs.TrySetResult(true);
                            pauseTcs = null;
                        }
                    }
                    finally
                    {
                        pauseSemaphore.Release();
                    }
                    
                    await Task.Delay(200);
                    continue;
                }

                using var actionCts = new CancellationTokenSource(millisecondsDelay: 200);
                using var linkedCts =
                    CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, actionCts.Token);
                var actionCancellation = linkedCts.Token;

                var queueItem = MessageQueue.Take(actionCancellation);
                // An item taken after a pause has begun is dropped only if it is droppable.
                // Commands still run, so EnqueueCommand callers get their result.
                if (isPaused && queueItem.IsDroppable)
                    continue;

                // The action receives the loop token, not the 200 ms token. Awaiting its
                // TaskCompletionSource keeps at most one queued action in progress at a time.
                platformService.RunOnUiThread(() => queueItem.Action.Invoke(cancellationToken));
                // For droppable items, a failure is stored with TrySetException. Awaiting rethrows
                // it, and the generic catch below logs it.
                await queueItem.TaskCompletionSource.Task;
            }
            catch (OperationCanceledException)
            {
                continue;
            }
            catch (Exception e)
            {
                logger.LogWarning(e, "Unexpected exception in BluetoothWorkerLoop");
            }
    }

    /// <summary>
    /// Runs on a timer thread. While not paused, it enqueues one droppable awake action when any
    /// device is offline, and one droppable action per gateway entry returned by BlissOffline.
    /// </summary>
    private void HandleTimerTick(object? state)
    {
        if (isPaused)
            return;

        if (plantDataCache.HasDevicesOffline())
        {
            logger.LogInformation("Sending awake for devices");
            EnqueueDroppableAction(async cancellationToken =>
            {
                var service = await bluetoothServiceAccessor.GetBluetoothService();
                await service!.SendAwake(null, 255, 130, 500, -1, cancellationToken);
            }, CancellationToken.None);
        }

        if (plantDataCache.HasBlissOffline())
        {
            logger.LogInformation("Connecting for bliss measures");
            var blissGatewaysToUpdate = plantDataCache.BlissOffline();
            foreach (var (ip, blissDevices) in blissGatewaysToUpdate)
            {
                var blissDevice = plantDataCache.BlissDevice(ip);
                EnqueueDroppableAction(cancellationToken => HandleBlissTimerTick(blissDevice, blissDevices, cancellationToken),
                    CancellationToken.None);
            }
        }
    }

    internal static Task HandleBlissTimerTick(BlissDevice gateway, IEnumerable<BlissDevice> blissDevices,
        CancellationToken cancellationToken)
    {
        var cts = new CancellationTokenSource(5000);
        cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, cancellationToken).Token;
        var key = Convert.FromBase64String(gateway.Secret);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Queues a non-droppable item and returns its result. The result is true after every buffer is
    /// advertised, each with a 500 ms timeout, and false if any step throws; failures therefore
    /// never fault the task the loop awaits. The delay also follows the last buffer, so three
    /// buffers with AdvIntervalDelay 50 add 150 ms. cancellationToken only affects Add.
    /// </summary>
    public async Task<bool> EnqueueCommand(BluetoothAdvSet item, CancellationToken cancellationToken)
    {
        var tcs = new TaskCompletionSource<bool>();
        MessageQueue.Add(new BluetoothQueueItem
        {
            Action = async cancellationToken =>
            {
                try
                {
                    var service = await bluetoothServiceAccessor.GetBluetoothService();
                    var advDelay = bluetoothServiceAccessor.AdvIntervalDelay;
                    foreach (var adv in item.Buffers)
                    {
                        await service!.SendAdvertise(adv, timeoutMilliseconds: 500);
                        if (advDelay > 0)
                            await Task.Delay(advDelay);
                    }

                    tcs.TrySetResult(true);
                }
                catch (Exception e)
                {
                    logger.LogWarning(e, "Unexpected exception while processing adv set");
                    tcs.TrySetResult(false);
                }
            },
            IsDroppable = false,
            TaskCompletionSource = tcs
        }, cancellationToken);

        return await tcs.Task;
    }

    /// <summary>
    /// Only the worker loop awaits this tcs. It makes the loop wait for the action to finish before
    /// taking the next item.
    /// </summary>
    private void EnqueueDroppableAction(Func<CancellationToken, Task> action, CancellationToken cancellationToken)
    {
        var tcs = new TaskCompletionSource<bool>();
        MessageQueue.Add(new BluetoothQueueItem
        {
            Action = async cancellationToken =>
            {
                try
                {
                    await action.Invoke(cancellationToken);
                    tcs.TrySetResult(true);
                }
                catch (Exception e)
                {
                    tcs.TrySetException(e);
                }
            },
            IsDroppable = true,
            TaskCompletionSource = tcs
        }, cancellationToken);
    }
}

/// <summary>
/// Action must complete TaskCompletionSource on every path, or the worker loop keeps waiting on it.
/// IsDroppable items are skipped if the queue is paused when they are taken.
/// </summary>
internal class BluetoothQueueItem
{
    public Func<CancellationToken, Task> Action { get; set; } = default!;
    public TaskCompletionSource<bool> TaskCompletionSource { get; set; } = default!;

    public bool IsDroppable { get; set; }
}
