/*
 * Gives shared code the platform's Bluetooth service asynchronously, plus an AdvIntervalDelay
 * value.
 */
using System.Threading.Tasks;
using GarlaVia.Mobile;

namespace SyteRel.WebApp
{
    public interface IBluetoothServiceAccessor
    {
        int AdvIntervalDelay { get; }

        Task<IBluetoothService> GetBluetoothService();
    }
}
