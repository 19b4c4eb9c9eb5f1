/*
 * Wraps one Bluetooth LE device found during enumeration: it keeps the DeviceInformation it was
 * built from, opens a BluetoothLEDevice on demand, and lists the characteristics of a requested
 * GATT service. TryExploreService first releases any earlier connection, then opens the device,
 * subscribes to its connection-status changes and passes each characteristic of each matching,
 * accessible service to a caller callback. Every asynchronous WinRT call blocks through
 * WaitForResult. The opened device and the selected service stay held until DisposeDevice or
 * Dispose releases them, which also unhooks the status handler.
 */
using System;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;

namespace wup1
{
  internal partial class BleDevice : IDisposable
  {
    public delegate void ConnectionStatusChangedHandler(object sender, bool state);
    public delegate void EnumCharacteristicsDelegate(GattCharacteristic c);
    public delegate void EnumServicesDelegate(GattDeviceService service);

    /// <summary>
    /// Null until TryExploreService opens the device; DisposeDevice resets it to null.
    /// </summary>
    private BluetoothLEDevice _bluetoothLeDevice;
    /// <summary>
    /// TryExploreService sets this to each matching service in turn, so afterwards it holds the
    /// last one found.
    /// </summary>
    private GattDeviceService _selectedService;
    private bool _disposed;

    protected DeviceInformation DeviceInformation { get; private set; }

    public string Id => DeviceInformation.Id;
    public string Name => DeviceInformation.Name;
    public bool IsPaired => DeviceInformation.Pairing.IsPaired;
    public bool IsConnected => ((_bluetoothLeDevice != null) && (_bluetoothLeDevice.ConnectionStatus == BluetoothConnectionStatus.Connected));
    /// <summary>
    /// True only when the property holds boolean true; a null value casts to a null bool? and
    /// compares false.
    /// </summary>
    public bool IsConnectable => (bool?)DeviceInformation.Properties["System.Devices.Aep.Bluetooth.Le.IsConnectable"] == true;

    public event ConnectionStatusChangedHandler ConnectionStatusChanged;

    public BleDevice(DeviceInformation deviceInfo)
    {
      DeviceInformation = deviceInfo;
    }

    /// <summary>
    /// Only the first call does any work, and the device is released only when disposing is true.
    /// </summary>
    protected void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
          DisposeDevice();

        _disposed = true;
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void DisposeService()
    {
      if (_selectedService != null)
      {
        _selectedService.Dispose();
        _selectedService = null;
      }
    }
    public void DisposeDevice()
    {
      // The service is released before the device it was obtained from.
      DisposeService();

      if (_bluetoothLeDevice != null)
      {
        // Unhooking before Dispose keeps status events from reaching this object after it has let
        // go of the device.
        _bluetoothLeDevice.ConnectionStatusChanged -= _bluetoothLeDevice_ConnectionStatusChanged;
        _bluetoothLeDevice.Dispose();
        _bluetoothLeDevice = null;
      }
    }
    public virtual void Update(DeviceInformationUpdate deviceInfoUpdate)
    {
      DeviceInformation.Update(deviceInfoUpdate);
    }

    public bool EnumCharacteristics(GattDeviceService service, EnumCharacteristicsDelegate onEnumCharacteristics)
    {
      if (service == null)
        return false;

      // Uncached reads the characteristics from the device rather than from the system cache; a
      // non-success status returns false without invoking the delegate.
      GattCharacteristicsResult result = service.GetCharacteristicsAsync(BluetoothCacheMode.Uncached).WaitForResult();
      if (result.Status == GattCommunicationStatus.Success)
      {
        foreach (GattCharacteristic c in result.Characteristics)
        {
          onEnumCharacteristics?.Invoke(c);
        }

        return true;
      }

      return false;
    }
    public bool TryExploreService(Guid serviceUuid, EnumCharacteristicsDelegate onEnumCharacteristics)
    {
      // Releases any earlier device and service so each exploration starts from a fresh device
      // handle.
      DisposeDevice();
      _bluetoothLeDevice = BluetoothLEDevice.FromIdAsync(Id).WaitForResult();

      bool blnSelected = false;
      // FromIdAsync can yield null, in which case nothing is explored and false is returned.
      if (_bluetoothLeDevice != null)
      {
        _bluetoothLeDevice.ConnectionStatusChanged += _bluetoothLeDevice_ConnectionStatusChanged;

        // Note: BluetoothLEDevice.GattServices property will return an empty list for unpaired devices. 
        GattDeviceServicesResult result = _bluetoothLeDevice.GetGattServicesForUuidAsync(serviceUuid, BluetoothCacheMode.Uncached).WaitForResult();
        if (result.Status == GattCommunicationStatus.Success)
        {
          foreach (GattDeviceService gds in result.Services)
          {
            _selectedService = gds;

            // Characteristics are enumerated only for services whose access request is allowed;
            // the result comes from the last such service and stays false if no service matches or
            // none is allowed.
            if (gds.RequestAccessAsync().WaitForResult() == DeviceAccessStatus.Allowed)
            {
              blnSelected = EnumCharacteristics(gds, onEnumCharacteristics);
            }
          }
        }
      }

      return blnSelected;
    }

    void _bluetoothLeDevice_ConnectionStatusChanged(BluetoothLEDevice sender, object args)
    {
      // Reduces the WinRT status to a bool that is true only for Connected.
      OnConnectionStatusChanged(sender.ConnectionStatus == BluetoothConnectionStatus.Connected);
    }
    protected virtual void OnConnectionStatusChanged(bool state)
    {
      ConnectionStatusChanged?.Invoke(this, state);
    }
  }
}
