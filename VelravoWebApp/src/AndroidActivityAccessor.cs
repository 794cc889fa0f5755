/*
 * Exposes the main activity, the current activity and the application context, reading each from
 * MainApplication.Current on every property access.
 */
using Android.App;
using Android.Content;

namespace Velravo.WebApp
{
    public class AndroidActivityAccessor
    {
        public MainActivity MainActivity => MainApplication.Current.MainActivity;

        public Activity CurrentActivity => MainApplication.Current.Activity;

        public Context ApplicationContext => ((Context)MainApplication.Current.Instance).ApplicationContext;
    }
}
