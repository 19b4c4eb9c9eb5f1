// Stand-in for the Windows Runtime's Windows.Devices.Bluetooth.GenericAttributeProfile, which Mono lacks:
// only what DT305Lib calls. Services and characteristics of a simulated peripheral's connection.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;
using WindowsRuntime;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus
    {
        Success = 0,
        Unreachable = 1,
        ProtocolError = 2,
        AccessDenied = 3
    }

    [Flags]
    public enum GattCharacteristicProperties : uint
    {
        None = 0,
        Read = 2,
        Write = 8,
        Notify = 16,
        Indicate = 32
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None = 0,
        Notify = 1,
        Indicate = 2
    }

    public sealed class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(IReadOnlyList<GattDeviceService> services)
        {
            Services = services;
        }

        /// <summary>
        /// Always Success in this stub, whereas Windows reports the actual outcome of the service
        /// query.
        /// </summary>
        public GattCommunicationStatus Status => GattCommunicationStatus.Success;

        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public sealed class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(IReadOnlyList<GattCharacteristic> characteristics)
        {
            Characteristics = characteristics;
        }

        public GattCommunicationStatus Status => GattCommunicationStatus.Success;

        public IReadOnlyList<GattCharacteristic> Characteristics { get; }
    }

    public sealed class GattWriteResult
    {
        public GattCommunicationStatus Status => GattCommunicationStatus.Success;
    }

    public sealed class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer value)
        {
            CharacteristicValue = value;
        }

        public IBuffer CharacteristicValue { get; }
    }

    public sealed class GattDeviceService : IDisposable
    {
        private readonly List<GattCharacteristic> _characteristics;

        internal GattDeviceService(SimulatedPeripheral peripheral, IEnumerable<KeyValuePair<Guid, GattCharacteristicProperties>> characteristics)
        {
            _characteristics = characteristics.Select(c => new GattCharacteristic(this, peripheral, c.Key, c.Value)).ToList();
        }

        internal bool IsDisposed { get; private set; }

        /// <summary>
        /// The cacheMode argument is ignored, and the same characteristics are returned on every
        /// call.
        /// </summary>
        public IAsyncOperation<GattCharacteristicsResult> GetCharacteristicsAsync(BluetoothCacheMode cacheMode)
        {
            return new AsyncOperation<GattCharacteristicsResult>(() => new GattCharacteristicsResult(_characteristics));
        }

        public IAsyncOperation<DeviceAccessStatus> RequestAccessAsync()
        {
            // Access is always granted in this stub, whereas Windows can deny it.
            return new AsyncOperation<DeviceAccessStatus>(() => DeviceAccessStatus.Allowed);
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        internal void Notify(Guid characteristicUuid, byte[] value)
        {
            foreach (var characteristic in _characteristics.Where(c => c.Uuid == characteristicUuid))
                characteristic.Notify(value);
        }
    }

    public sealed class GattCharacteristic
    {
        private readonly GattDeviceService _service;
        private readonly SimulatedPeripheral _peripheral;
        private volatile bool _notifying;

        internal GattCharacteristic(GattDeviceService service, SimulatedPeripheral peripheral, Guid uuid, GattCharacteristicProperties properties)
        {
            _service = service;
            _peripheral = peripheral;
            Uuid = uuid;
            CharacteristicProperties = properties;
        }

        public Guid Uuid { get; }

        public GattCharacteristicProperties CharacteristicProperties { get; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public IAsyncOperation<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            return new AsyncOperation<GattCommunicationStatus>(() =>
            {
                // Only a local flag changes, and Success is always returned, whereas Windows
                // writes the descriptor to the device and can fail.
                _notifying = clientCharacteristicConfigurationDescriptorValue != GattClientCharacteristicConfigurationDescriptorValue.None;
                return GattCommunicationStatus.Success;
            });
        }

        // Hands the bytes to the peripheral.
        public IAsyncOperation<GattWriteResult> WriteValueWithResultAsync(IBuffer value)
        {
            if (_service.IsDisposed)
                throw new ObjectDisposedException(nameof(GattDeviceService));

            // Any IBuffer other than this stub's ByteBuffer throws InvalidCastException here,
            // unlike Windows, which accepts any implementation.
            var bytes = ((ByteBuffer)value).Bytes;
            return new AsyncOperation<GattWriteResult>(() =>
            {
                _peripheral.OnWritten(Uuid, bytes);
                return new GattWriteResult();
            });
        }

        internal void Notify(byte[] value)
        {
            if (_notifying && !_service.IsDisposed)
                ValueChanged?.Invoke(this, new GattValueChangedEventArgs(new ByteBuffer(value)));
        }
    }
}
