/*
 * Sets the main activity's requested screen orientation from the exact, case-sensitive strings
 * "portrait" or "landscape", and reports whether an activity was there to change.
 */
using Velravo.WebApp;
using SyteRel.WebApp;
using System;
using Xamarin.Essentials;

namespace SyteRel {
    public class RotationService : IRotationService {
        protected readonly AndroidActivityAccessor ActivityAccessor;



        public RotationService(AndroidActivityAccessor activityAccessor) {
            ActivityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
        }

        /// <summary>
        /// With no main activity it returns false without checking the mode. With one, any other
        /// string, null included, throws NotSupportedException before the orientation is touched.
        /// </summary>
        public bool RotateScreen(string rotationMode) {
            var mainActivity = ActivityAccessor.MainActivity;
            if(mainActivity != null) {
                global::Android.Content.PM.ScreenOrientation screenOrientation;
                switch (rotationMode) {
                    case "portrait":
                        screenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;
                        break;
                    case "landscape":
                        screenOrientation = global::Android.Content.PM.ScreenOrientation.Landscape;
                        break;
                    default:
                        throw new NotSupportedException($"Rotation mode {rotationMode} not supported");

                }
                mainActivity.RequestedOrientation = screenOrientation;
                return true;
            } else {
                return false;
            }
        }

        

    }
}
