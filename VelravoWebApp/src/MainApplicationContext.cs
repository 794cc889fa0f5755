/*
 * Immutable snapshot of the application, the latest activity and the last known main activity.
 */
using Android.App;

namespace Velravo.WebApp
{
    public class MainApplicationContext
    {
        public MainApplicationContext(MainApplication instance, Activity activity, MainActivity prevMainActivity)
        {
            Instance = instance;
            Activity = activity;
            // The new activity wins if it is a MainActivity, otherwise the previous one is kept.
            // With neither, MainActivity stays null.
            if (((activity as MainActivity) ?? prevMainActivity) is MainActivity mainActivity)
            {
                MainActivity = mainActivity;
            }
        }
        public MainApplication Instance { get; }
        public MainActivity MainActivity { get; }
        public Activity Activity { get; }
    }
}
