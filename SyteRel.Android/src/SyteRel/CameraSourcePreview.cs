/*
 * A layout view, registered under a Java name so XML can inflate it; Start only starts the given
 * camera source.
 */
using Android.Content;
using Android.Gms.Vision;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace SyteRel {
    [Register("syterel.CameraSourcePreview")]
    public class CameraSourcePreview : ViewGroup {
        public CameraSourcePreview(Context context, IAttributeSet attrs) : base(context, attrs) {
        }

        public void Start(CameraSource cameraSource) {
            cameraSource.Start();
        }
    }
}
