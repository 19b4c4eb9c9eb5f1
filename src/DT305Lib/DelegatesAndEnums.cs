/*
 * Declares the public callback signatures and enums the library uses to report device-search
 * changes, connection state and drawer state.
 */
namespace io.DT305
{
  /// <summary>
  /// Passes the kind of change together with the device's id and name.
  /// </summary>
  public delegate void SearchingDeviceStatusUpdatedHandler(EDeviceInfoChangedType type, string id, string name);
  public delegate void ConnectionStatusChangedHandler(bool status);
  public delegate void DrawerStatusChangedHandler(EDrawerStatus status);

  /// <summary>
  /// DeviceInfo changed type
  /// </summary>
  public enum EDeviceInfoChangedType
  {
    /// <summary>New device</summary>
    New,
    /// <summary>Update device</summary>
    Update,
    /// <summary>Remove device</summary>
    Remove
  }

  public enum EDrawerStatus
  {
    Opening,
    Closed,
    Unknown
  }

  public enum ESensorType
  {
    NormalOpen = 0x0,
    NormalClose = 0xff
  }
}
