/*
 * Holds a manually entered device: its IP address and device type.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
  public class ManualDevice
  {
    public IPAddress Address { get; set; }

    public DeviceTypeInformation DeviceType { get; set; }
  }
}
