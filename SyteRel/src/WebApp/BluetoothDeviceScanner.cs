/*
 * Scans Bluetooth LE advertisements for devices with a given tag. One overload waits, up to a
 * timeout, for the first matching device that reports a pressed button on channel 1 or 2, and
 * returns null if none appears in time. The other overload reports every matching advertisement to
 * a callback, with a clicked flag, until its cancellation token fires. Both enable a balanced LE
 * scan and subscribe a local handler to ScanResultReceived, and both remove the handler and
 * disable scanning when they finish.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp;

public class BluetoothDeviceScanner
{
    private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
    private readonly ILogger<BluetoothDeviceScanner> logger;

    public BluetoothDeviceScanner(IBluetoothServiceAccessor bluetoothServiceAccessor, ILogger<BluetoothDeviceScanner> logger)
    {
        this.bluetoothServiceAccessor = bluetoothServiceAccessor;
        this.logger = logger;
    }

    /// <summary>
    /// Task.WaitAny returns -1 when timeoutMilliseconds passes before tcs completes, which becomes
    /// null below. Otherwise it returns 0. The default of 20 000 ms gives a 20 s wait.
    /// </summary>
    public async Task<ScanDevice?> SearchForDevice(string deviceTag, int timeoutMilliseconds = 20_000)
    {
        var tcs = new TaskCompletionSource<ScanDevice>();
        var service = await bluetoothServiceAccessor.GetBluetoothService();
        service!.EnableLeScan(BluetoothServiceLeScanMode.Balanced);

        service.ScanResultReceived += ServiceOnOnAdvReceived;
        var taskExit = Task.WaitAny(new[] { tcs.Task }, timeoutMilliseconds);
        // Both conversions of the same local function produce equal delegates, so this removal
        // matches the subscription above.
        service.ScanResultReceived -= ServiceOnOnAdvReceived;
        await service.DisableLeScan();

        // Timeout
        if (taskExit == -1) return null;

        // tcs has already completed at this point, so this await returns the device at once.
        return await tcs.Task;

        void ServiceOnOnAdvReceived(object? sender, ScanResultEventArgs result)
        {
            if (result.Device.IsValidAdv(deviceTag))
            {
                logger.LogInformation("Found device {0}: {1}", deviceTag, result.Device.Address);

                var channelStatus1 = BleDeviceSupport.GetDeviceButtonStatus(deviceTag, result.Device.Data, 1);
                var channelStatus2 = BleDeviceSupport.GetDeviceButtonStatus(deviceTag, result.Device.Data, 2);

                if (channelStatus1 == ButtonStatus.Pressed || channelStatus2 == ButtonStatus.Pressed)
                {
                    logger.LogInformation("Found device {0} with button pressed: {1}, FV: {2}.", deviceTag,
                        result.Device.Address, result.Device.FirmwareVersion);
                    // TrySetResult is used because more pressed advertisements can arrive before
                    // the handler is removed; only the first one sets the result.
                    tcs.TrySetResult(result.Device);
                }
            }
        }
    }

    /// <summary>
    /// Returns as soon as scanning starts. resultCallback then runs for every valid advertisement,
    /// including repeats from the same device, until cancellationToken is cancelled.
    /// </summary>
    public async Task SearchForDevice(string deviceTag, Action<DeviceScanResult, ScanDevice> resultCallback,
        CancellationToken cancellationToken)
    {
        var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
        bluetoothService!.EnableLeScan(BluetoothServiceLeScanMode.Balanced);

        bluetoothService.ScanResultReceived += ServiceOnOnAdvReceived;

        logger.LogInformation("Started scan for device {DeviceTag}.", deviceTag);
        // Cleanup depends on the token: cancelling it removes the handler and turns the scan off.
        cancellationToken.Register(() =>
        {
            logger.LogInformation(
                "Stopped scan for device with callback. DeviceTag={DeviceTag}.",
                deviceTag);
            bluetoothService.ScanResultReceived -= ServiceOnOnAdvReceived;
            bluetoothService.DisableLeScan();
        });

        void ServiceOnOnAdvReceived(object? sender, ScanResultEventArgs result)
        {
            if (result.Device.IsValidAdv(deviceTag))
            {
                var isClicked = IsButtonClicked(deviceTag, result.Device.Data);
                logger.LogDebug("Found device {0}: {1} with button clicked {2} and fv: {FV}.",
                    deviceTag, result.Device.Address, isClicked, result.Device.FirmwareVersion);
                resultCallback.Invoke(new DeviceScanResult { Address = result.Device.Address, IsButtonClicked = isClicked }, result.Device);
            }
        }
    }

    /// <summary>
    /// For GATEWAY, the device counts as clicked when the value 8 bit of GetFlags is set; for
    /// example, flags 0x0C &amp; 8 = 8 means clicked, and 0x04 &amp; 8 = 0 means not clicked. For
    /// the listed device tags, either channel 1 or channel 2 reporting Pressed counts as clicked.
    /// </summary>
    private bool IsButtonClicked(string deviceTag, byte[] data)
    {
        return deviceTag switch
        {
            "GATEWAY" =>
                (BleDeviceSupport.GetFlags("GATEWAY", data) & 8) != 0,
            "1YP2" or "1321" or "1322" or "13S2" or "1521"
                or "1521LED" or "1372" =>
                BleDeviceSupport.GetDeviceButtonStatus(deviceTag, data, 1) == ButtonStatus.Pressed ||
                BleDeviceSupport.GetDeviceButtonStatus(deviceTag, data, 2) == ButtonStatus.Pressed,
            _ => throw new NotImplementedException("IsButtonClicked not implemented for " + deviceTag + "."),
        };
    }
}
