/*
 * Opens ScanActivity for a result and turns the callback into an awaitable string. ReadQrCode
 * creates a fresh TaskCompletionSource, and the result callback completes it with the SCAN_RESULT
 * extra, under which ScanActivity stores the barcode's raw value. The method then returns that
 * value.
 */
using Android.Gms.Vision.Barcodes;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velravo.WebApp;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace SyteRel {
    public class QrCodeService : IQrCodeService {

        /// <summary>
        /// Extra key shared with ScanActivity, which writes the scanned value under it.
        /// </summary>
        public static string ScanResult = "SCAN_RESULT";

        private readonly AndroidActivityAccessor activityAccessor;
        private readonly ILogger<QrCodeService> logger;
        private TaskCompletionSource<string>? qrCodeResult;

        public QrCodeService(AndroidActivityAccessor activityAccessor, ILogger<QrCodeService> logger) {
            this.activityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }


        public async Task<string> ReadQrCode() {
            this.qrCodeResult  = new TaskCompletionSource<string>();

            logger.LogDebug($"QRCode scan. Launching scan activity.");
            global::Android.Content.Intent intent = new global::Android.Content.Intent(this.activityAccessor.MainActivity, typeof(ScanActivity));

            // An intent without the extra, such as the empty one ScanActivity returns when camera
            // permission is refused, gives null. An exception while reading faults the task, so
            // ReadQrCode throws instead of waiting forever.
            activityAccessor.MainActivity.StartActivityForResult(intent, (intent,result)=> {
                try {
                    var scanResult = intent.GetStringExtra(ScanResult);
                    this.qrCodeResult.TrySetResult(scanResult);
                }
                catch(Exception ex) {
                    this.qrCodeResult.TrySetException(ex);
                }
            });

            var result = await this.qrCodeResult.Task;
            logger.LogDebug("QR code scan result: {result}", result);
            return result;

        }

    }
}
