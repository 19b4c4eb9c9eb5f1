// Stand-in: the Bluetooth LE peripherals that the Windows Runtime stand-in's radio has in range,
// two simulated DT305 drawers and a thermometer without the DT305 service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace WindowsRuntime
{
    public class SimulatedPeripheral
    {
        private const int NotificationMaxLength = 20;

        /// <summary>
        /// The peripherals are a fixed list of three that is the same on every scan, unlike a real
        /// Bluetooth LE radio, which reports whichever devices are advertising nearby.
        /// </summary>
        public static readonly IReadOnlyList<SimulatedPeripheral> InRange = new[]
        {
            new SimulatedDT305("DT305-SIM1", "BluetoothLE#BluetoothLE00:1a:7d:da:71:13-c8:df:84:30:51:01"),
            new SimulatedDT305("DT305-SIM2", "BluetoothLE#BluetoothLE00:1a:7d:da:71:13-c8:df:84:30:51:02"),
            new SimulatedPeripheral("BLE-Thermometer", "BluetoothLE#BluetoothLE00:1a:7d:da:71:13-a4:c1:38:18:09:01",
                new Dictionary<Guid, Dictionary<Guid, GattCharacteristicProperties>>
                {
                    [new Guid("00001809-0000-1000-8000-00805F9B34FB")] = new Dictionary<Guid, GattCharacteristicProperties>
                    {
                        [new Guid("00002A1C-0000-1000-8000-00805F9B34FB")] = GattCharacteristicProperties.Indicate
                    }
                })
        };

        private readonly Dictionary<Guid, Dictionary<Guid, GattCharacteristicProperties>> _services;
        private readonly List<GattDeviceService> _openServices = new List<GattDeviceService>();
        private object _connection;
        private Task _outgoing = Task.CompletedTask;

        internal SimulatedPeripheral(string name, string id, Dictionary<Guid, Dictionary<Guid, GattCharacteristicProperties>> services)
        {
            Name = name;
            Id = id;
            _services = services;
        }

        public string Id { get; }

        public string Name { get; }

        internal static SimulatedPeripheral Find(string id)
        {
            return InRange.FirstOrDefault(p => p.Id == id);
        }

        internal void Connect(object connection)
        {
            lock (_openServices)
                _connection = connection;
            OnConnected();
        }

        internal void Disconnect(object connection)
        {
            lock (_openServices)
            {
                if (_connection != connection)
                    return;
                _connection = null;
                _openServices.ForEach(s => s.Dispose());
                _openServices.Clear();
            }
        }

        internal List<GattDeviceService> OpenServices(Guid serviceUuid)
        {
            lock (_openServices)
            {
                var services = _services.Where(s => s.Key == serviceUuid).Select(s => new GattDeviceService(this, s.Value)).ToList();
                _openServices.AddRange(services);
                return services;
            }
        }

        protected virtual void OnConnected()
        {
        }

        internal virtual void OnWritten(Guid characteristicUuid, byte[] value)
        {
        }

        // Sends the value through the open services' characteristic, as notifications of at most 20 bytes,
        // in order, from a background thread.
        protected void Notify(Guid characteristicUuid, byte[] value)
        {
            lock (_openServices)
            {
                var services = _openServices.ToArray();
                for (var i = 0; i < value.Length; i += NotificationMaxLength)
                {
                    var part = value.Skip(i).Take(NotificationMaxLength).ToArray();
                    _outgoing = _outgoing.ContinueWith(t =>
                    {
                        foreach (var service in services)
                            service.Notify(characteristicUuid, part);
                    });
                }
            }
        }
    }
}
