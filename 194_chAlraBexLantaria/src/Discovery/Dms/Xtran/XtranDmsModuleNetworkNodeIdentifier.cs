/*
 * Identifier for a standalone XTRAN module: it contributes the device GUID that keeps XTRAN
 * identifiers apart from other module kinds with the same serial number, exposes the XTRAN node
 * type and renders as XTRAN(SN=serial).
 */
using System;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran
{
    /// <summary>
    ///     Contains the information to identify a standalone XTRAN DMS module.
    /// </summary>
    public class XtranDmsModuleNetworkNodeIdentifier : DmsModuleNetworkNodeIdentifier
    {
        public static Guid XtranDmsModuleNetworkNodeType { get; } = new Guid("E68F3C36-1CE7-4D06-AB4C-251A14EB1A49");

        protected sealed override Guid    DeviceIdentifier        => new Guid("E7AA0815-FED1-4A72-8CDA-89C8CBACD81C");
        public sealed override   Guid NetworkNodeType => XtranDmsModuleNetworkNodeType;

        public XtranDmsModuleNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        { }

        public override string ToString()
        {
            return "XTRAN(SN=" + SerialNumber + ")";
        }
    }
}
