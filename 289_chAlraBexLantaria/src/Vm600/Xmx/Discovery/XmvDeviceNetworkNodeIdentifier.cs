/*
 * Identifies an XMV node by serial number. It adds a fixed node type, which the provider matches,
 * and a device GUID that the base equality and hash code combine with the serial.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Network node identity XMV
    /// </summary>
    public class XmvDeviceNetworkNodeIdentifier : XmxDeviceNetworkNodeIdentifier
    {
        #region Private fields

        public static Guid XmvNetworkNodeType { get; } = new Guid("A375E10B-A563-46ce-AF36-AF6CCD7203C2");

        #endregion Private fields

        #region Public methods

        public XmvDeviceNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        public override string ToString()
        {
            // For serial 1234 this gives XmvNetworkNodeIdentifier: 1234.
            return $"XmvNetworkNodeIdentifier: {SerialNumber}";
        }

        /// <summary>
        /// A new Guid on each call, but always the same value, so two XMV identifiers compare equal
        /// exactly when their serials match.
        /// </summary>
        protected override Guid DeviceIdentifier => new Guid("6FA5B0BF-83E2-4935-90F3-83A1F8CCB2E2");

        public override Guid NetworkNodeType => XmvNetworkNodeType;
        #endregion Public methods
    }
}
