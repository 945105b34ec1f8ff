using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   /// <summary>
   /// Device that can be reached over the network through a connection mode and host name or
   /// address.
   /// </summary>
   public interface IConnectableDevice: IDevice
   {
      /// <summary>PackageIdentifier can differ from device.PackageIdentifier, internal display device hardware uses FrontEnd package.</summary>
      PackageIdentifier PackageIdentifier { get; }
      /// <summary>
      /// Identifies the device as a node on the network.
      /// </summary>
      Guid NetworkNodeIdentifier { get; }
      string SerialNumber { get; set; }
      ConnectionMode ConnectionMode { get; set; }
      string HostNameOrAddress { get; set; }

      /// <summary>
      /// Tells whether a connection to this device can be attempted with its current settings.
      /// </summary>
      bool CanBeConnected();

      /// <summary>
      ///    Retreive all the ip and hostname used for this device except for
      ///    for disabled.
      /// </summary>
      /// <returns>List of Ip/hostname. Empty if there is no used ip/hostname</returns>
      IEnumerable<string> GetUsedHostOrIpAddresses();
   }
}
