/*
 * Represents one discovered device at a slot as a leaf of the systems browser tree. Its display
 * texts are derived from the identifier's network node. Equality and hashing look only at that
 * NetworkNode, so two nodes for the same network node but with different SlotId values compare
 * equal.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.SystemsBrowser
{
    public class SystemsBrowserDeviceNodeViewModel : SystemsBrowserNodeViewModel, IEquatable<SystemsBrowserDeviceNodeViewModel>
    {
        #region constants

        /// <summary>
        /// Joins the endpoint addresses in NetworkLocation.
        /// </summary>
        private const string IP_ADDRESSES_SEPARATOR = ";";

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets <see cref="DiscoveredDeviceIdentifier"/>
        /// </summary>
        public DiscoveredDeviceIdentifier DiscoveredDeviceIdentifier
        {
            get => GetValue<DiscoveredDeviceIdentifier>(nameof(DiscoveredDeviceIdentifier));
            set => SetValue(value, nameof(DiscoveredDeviceIdentifier));
        }

        public int SlotId { get; }

        /// <summary>
        /// For NodeName "N" and SlotId 2 this gives "N / " plus the Configurator.Slot text plus " /
        /// 2". The identifier must be non-null here, in NetworkLocation and in SerialNumber.
        /// </summary>
        public override string Name => $"{DiscoveredDeviceIdentifier.NetworkNode.NodeName} / {Configurator.Slot} / {SlotId}";
        /// <summary>
        /// Flattens the endpoint addresses of every service and drops repeats in first-seen order.
        /// For example, addresses A, B from one service and B, C from another give "A;B;C".
        /// </summary>
        public override string NetworkLocation =>
            string.Join(IP_ADDRESSES_SEPARATOR, DiscoveredDeviceIdentifier.NetworkNode.NetworkNodeServices.SelectMany(s => s.EndPoints.Select(e => e.Address)).Distinct());

        public override string SerialNumber => DiscoveredDeviceIdentifier.NetworkNode.SerialNumber;

        #endregion

        #region constructors

        public SystemsBrowserDeviceNodeViewModel(DiscoveredDeviceIdentifier discoveredDeviceIdentifier, int slotId)
        {
            DiscoveredDeviceIdentifier = discoveredDeviceIdentifier;
            SlotId = slotId;
        }

        #endregion

        #region other methods

        public bool Equals(SystemsBrowserDeviceNodeViewModel other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // SlotId is not compared; the static Equals also copes with a null NetworkNode on
            // either side.
            return Equals(DiscoveredDeviceIdentifier.NetworkNode, other.DiscoveredDeviceIdentifier.NetworkNode);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a derived node never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((SystemsBrowserDeviceNodeViewModel)obj);
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same NetworkNode; a null node hashes to
            // 0.
            return DiscoveredDeviceIdentifier.NetworkNode?.GetHashCode() ?? 0;
        }

        #endregion

    }
}
