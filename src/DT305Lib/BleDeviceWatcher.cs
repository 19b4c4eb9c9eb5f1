/*
 * Tracks nearby Bluetooth LE association endpoints through a WinRT DeviceWatcher and republishes
 * its changes as Added, Updated and Removed events carrying DeviceInformation. Devices reported
 * with an empty name are parked in a separate unknown set and appear as Added only once an update
 * gives them a name. Start clears both sets and runs a new watcher; Stop unhooks and drops it.
 * Every handler ignores events from any watcher other than the current one. Lookups by id or name
 * search only the named devices.
 */
using System;
using System.Collections.Concurrent;
using Windows.Devices.Enumeration;

namespace wup1
{
  internal partial class BleDeviceWatcher : IDisposable
  {
    internal delegate void DeviceEventHandler<T>(T args);

    /// <summary>
    /// Named devices keyed by id; the only set that lookups and events expose.
    /// </summary>
    private ConcurrentDictionary<string, DeviceInformation> _knownDevices;
    /// <summary>
    /// Devices seen with an empty name, kept so that a later update can promote them.
    /// </summary>
    private ConcurrentDictionary<string, DeviceInformation> _unknownDevices;
    private DeviceWatcher _deviceWatcher;
    private bool _disposed;
    /// <summary>
    /// Get a boolean indicating whether is enumerating ble device.
    /// </summary>
    public bool IsEnumerating => _deviceWatcher != null;

    internal event DeviceEventHandler<DeviceInformation> Added;
    internal event DeviceEventHandler<DeviceInformation> Updated;
    internal event DeviceEventHandler<DeviceInformation> Removed;

    public BleDeviceWatcher()
    {
      _knownDevices = new ConcurrentDictionary<string, DeviceInformation>();
      _unknownDevices = new ConcurrentDictionary<string, DeviceInformation>();
    }

    public DeviceInformation FindDeviceById(string id)
    {
      _knownDevices.TryGetValue(id, out DeviceInformation result);
      return result;
    }
    /// <summary>
    /// Returns the first named device whose name matches exactly, using an ordinal, case-sensitive
    /// comparison; with duplicate names, which one is returned is not fixed because dictionary
    /// enumeration order is unspecified; returns null when none matches.
    /// </summary>
    public DeviceInformation FindDeviceByName(string name)
    {
      foreach (DeviceInformation deviceInfo in _knownDevices.Values)
      {
        if (deviceInfo.Name.Equals(name))
        {
          return deviceInfo;
        }
      }
      return null;
    }

    /// <summary>
    /// Begin watching for ble device.
    /// </summary>
    public void Start()
    {
      string[] requestedProperties = { "System.Devices.Aep.DeviceAddress", "System.Devices.Aep.IsConnected", "System.Devices.Aep.Bluetooth.Le.IsConnectable" };
      // AQS filter that limits the watcher to endpoints with this protocol id.
      string aqsAllBluetoothLEDevices = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";

      _deviceWatcher =
          DeviceInformation.CreateWatcher(
              aqsAllBluetoothLEDevices,
              requestedProperties,
              DeviceInformationKind.AssociationEndpoint);

      // Register event handlers before starting the watcher.
      // Added, Updated and Removed are required to get all nearby devices
      _deviceWatcher.Added += DeviceWatcher_Added;
      _deviceWatcher.Updated += DeviceWatcher_Updated;
      _deviceWatcher.Removed += DeviceWatcher_Removed;

      // Start over with an empty collection.
      _knownDevices.Clear();
      _unknownDevices.Clear();

      _deviceWatcher.Start();
    }

    /// <summary>
    /// Stop watching for ble device.
    /// </summary>
    public void Stop()
    {
      if (_deviceWatcher == null)
        return;

      _deviceWatcher.Added -= DeviceWatcher_Added;
      _deviceWatcher.Updated -= DeviceWatcher_Updated;
      _deviceWatcher.Removed -= DeviceWatcher_Removed;
      _deviceWatcher.Stop();
      // Nulling the field makes IsEnumerating false and makes the handlers reject any event the
      // stopped watcher still delivers.
      _deviceWatcher = null;
    }

    private void DeviceWatcher_Added(DeviceWatcher sender, DeviceInformation deviceInfo)
    {
      // Ignores ids that are already known and events from a stale watcher; the unknown set is not
      // checked here, so TryAdd keeps the first entry for a repeated id.
      if (_knownDevices.ContainsKey(deviceInfo.Id) || (sender != _deviceWatcher))
        return;

      // Device name should not be blank.
      if (deviceInfo.Name != string.Empty)
      {
        _knownDevices.TryAdd(deviceInfo.Id, deviceInfo);

        Added?.Invoke(deviceInfo);
      }
      else
      {
        _unknownDevices.TryAdd(deviceInfo.Id, deviceInfo);
      }
    }

    private void DeviceWatcher_Updated(DeviceWatcher sender, DeviceInformationUpdate deviceInfoUpdate)
    {
      if (sender != _deviceWatcher)
        return;

      // Updates a known device in place and reports it through Updated.
      if (_knownDevices.TryGetValue(deviceInfoUpdate.Id, out DeviceInformation deviceInfo))
      {
        deviceInfo.Update(deviceInfoUpdate);

        Updated?.Invoke(deviceInfo);
      }
      else if (_unknownDevices.TryGetValue(deviceInfoUpdate.Id, out deviceInfo))
      {
        deviceInfo.Update(deviceInfoUpdate);

        // If device was previously unknown, named (possibly after pairing) should be added to device list
        if (deviceInfo.Name != string.Empty)
        {
          _unknownDevices.TryRemove(deviceInfo.Id, out _);
          _knownDevices.TryAdd(deviceInfo.Id, deviceInfo);

          // A promoted device is announced through Added rather than Updated, so subscribers first
          // see it here.
          Added?.Invoke(deviceInfo);
        }
      }
    }

    private void DeviceWatcher_Removed(DeviceWatcher sender, DeviceInformationUpdate deviceInfoUpdate)
    {
      if (sender != _deviceWatcher)
        return;

      // Only named devices raise Removed; unknown ones are dropped silently.
      if (_knownDevices.TryRemove(deviceInfoUpdate.Id, out DeviceInformation deviceInfo))
      {
        Removed?.Invoke(deviceInfo);
      }
      else
      {
        _unknownDevices.TryRemove(deviceInfoUpdate.Id, out _);
      }
    }

    protected void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // Stop runs first, unhooking the handlers so no watcher event can refill the sets after
          // they are cleared.
          Stop();

          _knownDevices.Clear();
          _unknownDevices.Clear();
        }

        _disposed = true;
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
