/*
 * Defines two plain value types holding device state strings and firmware name and version
 * strings.
 */
using System;

namespace io.DT305
{
  public struct DeviceState
  {
    public string ProductName;
    public string LoginState;
  }
  public struct FirmwareInfo
  {
    public string Name;
    public string Version;
  }
}
