/*
 * Identifies a device found by network discovery through its node identifier and serial number,
 * and optionally the discovered node itself. Equality and hashing add these to the base class's
 * device-type comparison. Name and NetworkLocation prefer live node data when a node is present.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public class DiscoveredDeviceIdentifier : NetworkDeviceIdentifier, IEquatable<DiscoveredDeviceIdentifier>
    {
        #region Properties

        /// <summary>
        /// Prefers the node's own identifier when a node is held. With the node constructor both
        /// identifiers are the same object, so the fallback matters only for instances built
        /// without a node.
        /// </summary>
        public string Name
        {
            get
            {
                if(NetworkNode == null)
                {
                    return NetworkNodeIdentifier.NodeName;
                }                    
                return NetworkNode.Identifier.NodeName;
            }
        }

        public INetworkNode NetworkNode { get; }

        public INetworkNodeIdentifier NetworkNodeIdentifier { get; }

        public string SerialNumber { get; }

        /// <summary>
        /// Distinct endpoint addresses over all node services, joined with ", " whatever the
        /// culture. Without a node the result is empty.
        /// </summary>
        public string NetworkLocation
        {
            get
            {
                if (NetworkNode == null)
                {
                    return string.Empty;
                }
                var addresses = NetworkNode.NetworkNodeServices.SelectMany(s => s.EndPoints.Select(e => e.Address))
                                                 .Distinct();
                return string.Join(", ", addresses);
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Identifier and serial are read from the node during constructor chaining, so a null node
        /// fails before NetworkNode is set. The local device is left null.
        /// </summary>
        public DiscoveredDeviceIdentifier(INetworkNode networkNode, DeviceTypeInformation deviceTypeInformation) 
            : this(networkNode.Identifier, networkNode.SerialNumber, deviceTypeInformation)
        {
            NetworkNode = networkNode;
        }

        /// <summary>
        /// NetworkNode stays null with this constructor, so Name falls back to the identifier and
        /// NetworkLocation is empty.
        /// </summary>
        public DiscoveredDeviceIdentifier(INetworkNodeIdentifier networkNodeIdentifier,
                                          string serialNumber,
                                          DeviceTypeInformation deviceTypeInformation,
                                          IConnectableDevice localDevice = null) : base(deviceTypeInformation, localDevice)
        {
            NetworkNodeIdentifier = networkNodeIdentifier;
            SerialNumber = serialNumber;
        }

        #endregion

        public bool Equals(DiscoveredDeviceIdentifier other)
        {
            if(other == null)
            {
                return false;
            } 

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires equal device type information from the base class, plus equal node,
            // identifier and serial. The static object.Equals treats two nulls as equal.
            return base.Equals(other) &&
                   Equals(NetworkNode, other.NetworkNode) &&
                   Equals(NetworkNodeIdentifier, other.NetworkNodeIdentifier) &&
                   SerialNumber == other.SerialNumber;
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type check: an instance of a subclass never equals a plain
            // DiscoveredDeviceIdentifier, even with the same data.
            if(obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((DiscoveredDeviceIdentifier)obj);
        }
        

        public override int GetHashCode()
        {
            // The base hash is the constant 0, so the spread comes from the node, identifier and
            // serial.
            return HashCode.Combine(base.GetHashCode(), NetworkNode, NetworkNodeIdentifier, SerialNumber);
        }
    }
}
