/*
 * A portrait camera activity that scans QR codes with the Play Services barcode detector and
 * returns a detected value as an activity result. OnCreate builds the detector and camera source
 * once camera permission is held; otherwise it asks for permission, and OnRequestPermissionsResult
 * either finishes setup or ends with Canceled. OnResume starts the preview, the detector feeds
 * ReceiveDetections, which sets the result and finishes, and OnDestroy releases the detector.
 * InvertDetector sits in front of the real detector so that light-on-dark codes are found too.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Gms.Common;
using Android.Gms.Vision;
using Android.Gms.Vision.Barcodes;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Velravo.WebApp;
using Microsoft.Extensions.DependencyInjection;
using System;
using AToast = Android.Widget.Toast;

namespace SyteRel {
    [Activity(Label = "ScanActivity",
        Theme = "@style/AppTheme",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
        NoHistory = true,
        LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop,
        Exported = true)] // NoHistory --> don't go back to ScanActivity on BackButton
    public class ScanActivity : Activity,Detector.IProcessor {
        private const int REQUEST_PERMISSIONS = 10001;
        private const int REQUEST_HANDLE_GSM = 10002;
        private CameraSource cameraSource;
        private CameraSourcePreview preview;
        private Detector detector;
        private IQrCodeService qrCodeService;

        /// <summary>
        /// Wraps the barcode detector and hands it a brightness-inverted copy of half the frames,
        /// so codes printed light on dark are read too; the other frames pass through unchanged.
        /// </summary>
        class InvertDetector : Detector {
            private readonly BarcodeDetector innerDetector;
            private byte[] buffer;
            private Java.Nio.ByteBuffer frmbuf;
            private int frameCount;
            private bool released;
            private object releaseLock = new object();

            public InvertDetector(BarcodeDetector barcodeDetector) {
                innerDetector = barcodeDetector;
            }

            public override SparseArray Detect(Frame frame) {
                // frameCount rises before the check, so frames 1–4 are inverted, 5–9 are passed as
                // they are and 10–14 are inverted again, giving five of every ten.
                frameCount++;
                lock (releaseLock) {
                    // Checked under the same lock that Release takes, so once Release has set the
                    // flag no frame reaches the released inner detector, and an empty result is
                    // returned instead.
                    if (released) {
                        return new SparseArray();
                    };
                    if (frameCount % 10 < 5) {
                        Java.Nio.ByteBuffer raw = frame.GrayscaleImageData;
                        int capacity = raw.Limit();

                        // The buffers grow only when a frame is larger than any before, so
                        // same-size frames reuse them without allocating.
                        if (buffer == null || buffer.Length < capacity) {
                            frmbuf?.Dispose();
                            buffer = new byte[capacity];
                            frmbuf = Java.Nio.ByteBuffer.AllocateDirect(buffer.Length);
                            Console.WriteLine("ALLOCATED BUFFER: Length = {0} ", buffer.Length);
                        }

                        // Rewind makes Put copy the whole frame from its start. The copy goes into
                        // a direct buffer because GetDirectBufferAddress, which Marshal.Copy
                        // needs, works only on direct buffers.
                        raw.Rewind();
                        frmbuf.Clear();
                        frmbuf.Put(raw);
                        frmbuf.Rewind();
                        System.Runtime.InteropServices.Marshal.Copy(frmbuf.GetDirectBufferAddress(), buffer, 0, capacity);
                        // Each gray value v becomes 255 − v, e.g. 30 becomes 225, turning light
                        // modules dark and dark ones light.
                        for (int i = 0; i < capacity; ++i) {
                            var c = buffer[i];
                            buffer[i] = (byte)(255 - c);
                        }
                        System.Runtime.InteropServices.Marshal.Copy(buffer, 0, frmbuf.GetDirectBufferAddress(), capacity);
                        // The inverted bytes are wrapped in a new NV21 frame with the original
                        // width and height before detection.
                        frame = new Frame.Builder()
                            .SetImageData(frmbuf, frame.GetMetadata().Width, frame.GetMetadata().Height, ImageFormatType.Nv21)
                            .Build();
                        return innerDetector.Detect(frame);
                    } else {
                        return innerDetector.Detect(frame);
                    }
                }
            }

            public override bool IsOperational => innerDetector.IsOperational;

            public override bool SetFocus(int id) {
                return innerDetector.SetFocus(id);
            }

            /// <summary>
            /// Sets the flag under the lock first, so it waits for any running Detect call and
            /// later calls return empty. Only then is the inner detector released and the direct
            /// buffer freed. The camera source releases it too, so a second call does nothing.
            /// </summary>
            public override void Release() {
                lock (releaseLock) {
                    if (released) return;
                    released = true;
                }
                innerDetector.Release();

                if (frmbuf != null) {
                    frmbuf.Dispose();
                    frmbuf = null;
                }
            }
        }

        /// <summary>
        /// The layout must be set before SetupUI looks up the preview view, and the preview must
        /// exist before OnResume starts the camera.
        /// </summary>
        protected override void OnCreate(Bundle? savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.item_scan);

            var services = ((MainApplication)Application).ServiceProvider;
            this.qrCodeService = services.GetRequiredService<IQrCodeService>();


            SetupUI();
            SetupCamera();
        }

        protected override void OnResume() {
            base.OnResume();
            StartCameraSource();
        }

        protected override void OnPause() {
            base.OnPause();
            cameraSource?.Stop();
        }

        /// <summary>
        /// Releasing the InvertDetector also releases the inner barcode detector and frees its
        /// direct buffer.
        /// </summary>
        protected override void OnDestroy() {
            base.OnDestroy();
            if (cameraSource != null) {
                cameraSource.Release();
                cameraSource = null;
            }
            if (detector != null) {
                detector.Release();
                detector = null;
            }
        }

        /// <summary>
        /// After a grant, setup continues without checking again; a refusal or an empty result ends
        /// the activity with Canceled and an empty intent.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults) {
            if (requestCode == REQUEST_PERMISSIONS) {
                if (grantResults.Length > 0 && grantResults[0] == global::Android.Content.PM.Permission.Granted)
                    SetupCamera(true);
                else {
                    SetResult(Result.Canceled, new Intent());
                    Finish();
                }
            }
        }

        private void SetupUI() {
            // Camera surface view
            this.preview = FindViewById<CameraSourcePreview>(Resource.Id.camera_source_preview);
        }


        /// <summary>
        /// The local is true when camera permission is not yet granted. In that case the request is
        /// made and false is returned, leaving the rest of setup to OnRequestPermissionsResult.
        /// </summary>
        private bool CheckForPermissions() {
            var hasPermissions = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(this, global::Android.Manifest.Permission.Camera) != global::Android.Content.PM.Permission.Granted;

            if (hasPermissions) {
                AndroidX.Core.App.ActivityCompat.RequestPermissions(this, new string[] { global::Android.Manifest.Permission.Camera }, REQUEST_PERMISSIONS);
                return false;
            }

            return true;
        }


        private void SetupCamera(bool permissionsGranted = false) {
            if (!permissionsGranted) {
                // Check if we have permissions to use the camera.
                var hasPermission = CheckForPermissions();
                if (!hasPermission) {
                    return;
                }
            }


            // Only QR codes are decoded, and this activity receives the detections as the
            // processor.
            detector = new InvertDetector(new BarcodeDetector.Builder(this).SetBarcodeFormats(BarcodeFormat.QrCode).Build());
            detector.SetProcessor(this);


            var metrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            cameraSource = new CameraSource.Builder(this, detector)
                .SetFacing(CameraFacing.Back)
                .SetAutoFocusEnabled(true)
                .SetRequestedFps(15.0f)
                .SetRequestedPreviewSize(metrics.WidthPixels, metrics.HeightPixels)
            .Build();
            
        }

        /// <summary>
        /// When Play Services is missing or outdated, an error dialog is shown, yet the preview is
        /// still started. Before permission is granted, cameraSource is null and nothing starts.
        /// </summary>
        private void StartCameraSource() {

            // Ensure the device has Google Play Services
            int code = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (code != ConnectionResult.Success) {
                var dlg = GoogleApiAvailability.Instance.GetErrorDialog(this, code, REQUEST_HANDLE_GSM);
                dlg.Show();
            }

            if (cameraSource != null) {
                preview.Start(cameraSource);
            }
        }

        //
        // Barcode Processor
        //
        void Detector.IProcessor.ReceiveDetections(Detector.Detections detections) {
            // Each barcode found sets an Ok result with its raw value under ScanResult and
            // finishes the activity, so when one batch holds several codes the last one's value is
            // returned.
            if (detections != null) {
                for (int i = 0; i < detections.DetectedItems.Size(); i++) {
                    var obj = detections.DetectedItems.ValueAt(i);

                    if (obj is Barcode) {
                        Barcode barcode = obj as Barcode;
                        Intent result = new Intent();
                        result.PutExtra(QrCodeService.ScanResult, barcode.RawValue);
                        SetResult(Result.Ok, result);
                        Finish();
                    }
                }
            }
        }

        void Detector.IProcessor.Release() {

        }
    }


    //
    // Graphic Overlay
    //

    [Register("syterel.GraphicOverlay")]
    public class GraphicOverlay : View {
        public GraphicOverlay(Context context) : base(context) {
            Initialize();
        }

        public GraphicOverlay(Context context, IAttributeSet attrs) : base(context, attrs) {
            Initialize();
        }

        public GraphicOverlay(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
            Initialize();
        }

        private void Initialize() {

        }

        public void SetCameraInfo(int min, int max, CameraFacing cameraFacing) {

        }

        internal void Clear() {
        }
    }

}
