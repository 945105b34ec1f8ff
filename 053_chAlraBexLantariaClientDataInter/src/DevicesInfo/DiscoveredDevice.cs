/*
 * Pairs a network node found by discovery with the provider that reported it and its device type
 * information. Name, NetworkLocation and DeviceType are computed from these on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
  public class DiscoveredDevice
  {
    public string Name
    {
      get
      {
        return this.NetworkNode.Identifier.NodeName;
      }
    }

    public INetworkNodeProvider Provider { get; private set; }

    public DeviceTypeInformation DeviceTypeInformation { get; set; }

    public string NetworkLocation
    {
      get
      {
        // Takes the address of every endpoint of every service on the node, removes duplicates and
        // joins the rest with "; ". For example, addresses A, A and B give "A; B".
        return string.Join<IPAddress>("; ", this.NetworkNode.NetworkNodeServices.SelectMany<INetworkNodeService, IPAddress>(s => s.EndPoints.Select<IPEndPoint, IPAddress>(e => e.Address)).Distinct<IPAddress>());
      }
    }

    public string DeviceType
    {
      get
      {
        // DeviceTypeInformation has a public setter and the constructor does not check it, so this
        // reflects later assignments and throws if the value is null.
        return this.DeviceTypeInformation.DeviceName;
      }
    }

    public INetworkNode NetworkNode { get; private set; }

    public DiscoveredDevice(INetworkNode networkNode, INetworkNodeProvider provider, DeviceTypeInformation deviceTypeInformation)
    {
      this.Provider = provider;
      this.DeviceTypeInformation = deviceTypeInformation;
      this.NetworkNode = networkNode;
    }
  }
}
