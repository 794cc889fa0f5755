/*
 * Ties the activity lifecycle to the Bluetooth queue. The queue starts on each OnStart and stops
 * on each OnStop, so it runs only while the activity is visible. The other lifecycle calls do
 * nothing, and the home page is a fixed local address.
 */
using System;

using Velravo.WebApp;

using SyteRel.WebApp;

namespace SyteRel
{
    public class MainActivityDelegate : IMainActivityDelegate
    {
        private readonly BluetoothQueue bluetoothQueue;

        public MainActivityDelegate(BluetoothQueue bluetoothQueue)
        {
            this.bluetoothQueue = bluetoothQueue ?? throw new ArgumentNullException(nameof(bluetoothQueue));
        }

        // ProxyWebViewClient serves the page and its assets on this host.
        public Uri HomepageUrl() => new Uri("http://localhost/");

        public void OnCreate(Velravo.WebApp.MainActivity mainActivity)
        {
        }

        public void OnStart(Velravo.WebApp.MainActivity mainActivity) => bluetoothQueue.Start();

        public void OnStop(Velravo.WebApp.MainActivity mainActivity) => bluetoothQueue.Stop();

        public void OnPause(Velravo.WebApp.MainActivity mainActivity)
        {
        }

        public void OnResume(Velravo.WebApp.MainActivity mainActivity)
        {
        }

        public void OnRestart(Velravo.WebApp.MainActivity mainActivity)
        {
        }
    }
}
