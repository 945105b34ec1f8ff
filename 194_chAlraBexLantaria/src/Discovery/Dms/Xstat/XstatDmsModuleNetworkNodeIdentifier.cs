/*
 * Identifies an Xstat module node by its serial number, which is passed to the base class, and
 * supplies the fixed device and node-type GUIDs for this module kind.
 */
using System;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat
{
    public class XstatDmsModuleNetworkNodeIdentifier : DmsModuleNetworkNodeIdentifier
    {
        /// <summary>
        /// Exposed statically so the provider can report it as CompatibleNetworkNodeType without
        /// creating an identifier.
        /// </summary>
        public static Guid XstatDmsModuleNetworkNodeType { get; } = new Guid("0F2580FD-F28F-415C-8405-FFDF34F244A8");

        protected override Guid DeviceIdentifier => new Guid("86a92c11-00bf-4f16-bc2a-60af465cb813");
        public override Guid NetworkNodeType => XstatDmsModuleNetworkNodeType;

        public XstatDmsModuleNetworkNodeIdentifier(string serialNumber)
            : base(serialNumber)
        {
        }

        /// <summary>
        /// For serial number 1234 this returns {SerialNumber=1234}.
        /// </summary>
        public override string ToString()
        {
            return "{" + "SerialNumber=" + SerialNumber + "}";
        }
    }
}
