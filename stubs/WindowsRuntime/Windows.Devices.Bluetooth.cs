// Stand-in for the Windows Runtime's Windows.Devices.Bluetooth, which Mono lacks: only what DT305Lib calls.
// A BluetoothLEDevice is a connection to one of the simulated peripherals.
using System;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;
using WindowsRuntime;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus
    {
        Disconnected = 0,
        Connected = 1
    }

    public enum BluetoothCacheMode
    {
        Cached = 0,
        Uncached = 1
    }

    public sealed class BluetoothLEDevice : IDisposable
    {
        private readonly SimulatedPeripheral _peripheral;

        private BluetoothLEDevice(SimulatedPeripheral peripheral)
        {
            _peripheral = peripheral;
        }

        public BluetoothConnectionStatus ConnectionStatus { get; private set; }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        public static IAsyncOperation<BluetoothLEDevice> FromIdAsync(string deviceId)
        {
            return new AsyncOperation<BluetoothLEDevice>(() =>
            {
                var peripheral = SimulatedPeripheral.Find(deviceId);
                return peripheral == null ? null : new BluetoothLEDevice(peripheral);
            });
        }

        // Connects, then answers the peripheral's services of that UUID.
        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid serviceUuid, BluetoothCacheMode cacheMode)
        {
            // The cacheMode argument is ignored, so every call asks the peripheral afresh, whereas
            // Windows can answer from its cache.
            return new AsyncOperation<GattDeviceServicesResult>(() =>
            {
                if (ConnectionStatus != BluetoothConnectionStatus.Connected)
                {
                    ConnectionStatus = BluetoothConnectionStatus.Connected;
                    _peripheral.Connect(this);
                    Task.Run(() => ConnectionStatusChanged?.Invoke(this, null));
                }

                return new GattDeviceServicesResult(_peripheral.OpenServices(serviceUuid));
            });
        }

        public void Dispose()
        {
            ConnectionStatus = BluetoothConnectionStatus.Disconnected;
            _peripheral.Disconnect(this);
        }
    }
}
