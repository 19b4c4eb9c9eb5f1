// Stand-in for the Windows Runtime's Windows.Devices.Enumeration, which Mono lacks: only what DT305Lib calls.
// The watcher reports the simulated peripherals in range (SimulatedPeripheral.InRange).
using System.Collections.Generic;
using System.Threading;
using Windows.Foundation;
using WindowsRuntime;

namespace Windows.Devices.Enumeration
{
    public enum DeviceInformationKind
    {
        AssociationEndpoint = 5
    }

    public enum DeviceAccessStatus
    {
        Unspecified = 0,
        Allowed = 1,
        DeniedByUser = 2,
        DeniedBySystem = 3
    }

    public sealed class DeviceInformationPairing
    {
        public bool IsPaired { get; internal set; }
    }

    public sealed class DeviceInformationUpdate
    {
        public string Id { get; internal set; }

        public IReadOnlyDictionary<string, object> Properties { get; internal set; }
    }

    public sealed class DeviceInformation
    {
        /// <summary>
        /// Only IsConnectable is set, and it is fixed to true, whereas Windows fills the properties
        /// from the device.
        /// </summary>
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>
        {
            ["System.Devices.Aep.Bluetooth.Le.IsConnectable"] = true
        };

        internal DeviceInformation(SimulatedPeripheral peripheral)
        {
            Id = peripheral.Id;
            Name = peripheral.Name;
        }

        public string Id { get; }

        public string Name { get; }

        public DeviceInformationPairing Pairing { get; } = new DeviceInformationPairing();

        public IReadOnlyDictionary<string, object> Properties => _properties;

        public void Update(DeviceInformationUpdate updateInfo)
        {
            foreach (var property in updateInfo.Properties)
                _properties[property.Key] = property.Value;
        }

        public static DeviceWatcher CreateWatcher(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            // All three arguments are ignored, so the watcher reports every simulated peripheral
            // in range, whereas Windows filters by them.
            return new DeviceWatcher();
        }
    }

    public sealed class DeviceWatcher
    {
        private volatile bool _started;

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
#pragma warning disable CS0067 // the simulated peripherals stay in range and keep their names
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Updated;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;
#pragma warning restore CS0067

        // Reports each peripheral in range from a background thread, a short pause apart, until stopped.
        public void Start()
        {
            _started = true;
            new Thread(() =>
            {
                foreach (var peripheral in SimulatedPeripheral.InRange)
                {
                    Thread.Sleep(100);
                    if (!_started)
                        return;
                    Added?.Invoke(this, new DeviceInformation(peripheral));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _started = false;
        }
    }
}
