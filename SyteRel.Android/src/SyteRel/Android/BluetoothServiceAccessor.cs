/*
 * Hands out the Bluetooth service owned by the main activity after casting it to MainActivity;
 * with no main activity the method returns null rather than a task, and an activity of another
 * type makes the cast throw.
 */
using Velravo.WebApp;
using GarlaVia.Mobile;
using SyteRel.WebApp;
using System;
using System.Threading.Tasks;

namespace SyteRel.Android {
    public class BluetoothServiceAccessor : IBluetoothServiceAccessor {

        public int AdvIntervalDelay { get => 0; }

        private AndroidActivityAccessor activityAccessor;

        public BluetoothServiceAccessor(AndroidActivityAccessor activityAccessor) {
            this.activityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
        }

        public Task<IBluetoothService> GetBluetoothService() {
            var mainActivity = (MainActivity)activityAccessor.MainActivity;
            return mainActivity?.GetBluetoothService();
        }
    }
}
