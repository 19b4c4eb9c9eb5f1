/*
 * Declares a callback signature that receives a device id and name.
 */
namespace wup1
{
  public delegate void DeviceInfoChangedEventHandler(string id, string Name);
}
