// Stand-in for the Android camera and Play Services barcode vision (no device here): the camera yields, at its frame rate, NV21
// frames of the image file named by AndroidHost.CameraImagePath until its activity finishes; the detector decodes QR codes with ZXing.Net.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using StbImageSharp;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Android.Gms.Vision
{
    /// <summary>
    /// In this stub the frames are one still image sent over and over until Stop, Release or the
    /// activity finishing, with a flat grey colour plane, and not a live camera feed.
    /// </summary>
    public sealed class CameraSource : Java.Lang.Object
    {
        private Context context;
        private Detector detector;
        private float fps = 30f;
        private int run;

        public sealed class Builder : Java.Lang.Object
        {
            private readonly CameraSource source = new CameraSource();

            public Builder(Context context, Detector detector)
            {
                source.context = context;
                source.detector = detector;
            }

            /// <summary>
            /// This stub ignores facing, autofocus and preview size, whereas Play Services applies
            /// them to the camera it opens.
            /// </summary>
            public Builder SetFacing(CameraFacing facing) => this;
            public Builder SetAutoFocusEnabled(bool enabled) => this;
            public Builder SetRequestedFps(float fps) { source.fps = fps; return this; }
            public Builder SetRequestedPreviewSize(int width, int height) => this;
            public CameraSource Build() => source;
        }

        public CameraSource Start()
        {
            var path = AndroidHost.CameraImagePath;
            if (path == null || !File.Exists(path))
            {
                Log.Warn("AndroidHost", $"No camera image at '{path}': the camera yields no frames");
                return this;
            }
            // The luminance of the image is the Y plane; the interleaved V/U plane after it is neutral grey.
            var image = ImageResult.FromMemory(File.ReadAllBytes(path), ColorComponents.Grey);
            int width = image.Width, height = image.Height, size = width * height;
            var nv21 = new byte[size + size / 2];
            Array.Copy(image.Data, nv21, size);
            Array.Fill(nv21, (byte)128, size, size / 2);
            var thisRun = Interlocked.Increment(ref run);
            new Thread(() =>
            {
                using var buffer = Java.Nio.ByteBuffer.AllocateDirect(nv21.Length);
                Marshal.Copy(nv21, 0, buffer.GetDirectBufferAddress(), nv21.Length);
                while (thisRun == run && !(context is Activity activity && activity.IsFinishing))
                {
                    buffer.Rewind();
                    detector.ReceiveFrame(new Frame.Builder().SetImageData(buffer, width, height, ImageFormatType.Nv21).Build());
                    Thread.Sleep(TimeSpan.FromSeconds(1 / fps));
                }
            }) { IsBackground = true, Name = "Camera" }.Start();
            return this;
        }

        public void Stop() => Interlocked.Increment(ref run);

        // As on Android, releasing the camera source also releases its detector.
        public void Release()
        {
            Stop();
            detector.Release();
        }
    }
}

namespace Android.Gms.Vision.Barcodes
{
    [Flags] public enum BarcodeFormat { QrCode = 256 }

    public sealed class Barcode : Java.Lang.Object
    {
        public string RawValue { get; internal set; }
    }

    public sealed class BarcodeDetector : Detector
    {
        public override SparseArray Detect(Frame frame)
        {
            int width = frame.GetMetadata().Width, height = frame.GetMetadata().Height;
            var luminance = new byte[width * height];
            Marshal.Copy(frame.GrayscaleImageData.GetDirectBufferAddress(), luminance, 0, luminance.Length);
            var source = new PlanarYUVLuminanceSource(luminance, width, height, 0, 0, width, height, false);
            var result = new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            var items = new SparseArray();
            if (result != null)
            {
                items.Put(0, new Barcode { RawValue = result.Text });
            }
            return items;
        }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            /// <summary>
            /// This stub ignores the requested formats and decodes only QR codes, whereas Play
            /// Services decodes the formats it is asked for.
            /// </summary>
            public Builder SetBarcodeFormats(BarcodeFormat format) => this;
            public BarcodeDetector Build() => new BarcodeDetector();
        }
    }
}
