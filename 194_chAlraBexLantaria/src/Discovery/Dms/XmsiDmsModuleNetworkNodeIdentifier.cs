/*
 * Xmsi variant of the DMS module identifier: it supplies its own device GUID for equality, its own
 * node type GUID, and prints as Xmsi(SN=serial).
 */
using System;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
  public class XmsiDmsModuleNetworkNodeIdentifier : DmsModuleNetworkNodeIdentifier
  {
    public static Guid XmsiModuleNetworkNodeType { get; } = new Guid("B025DDC3-5CA8-4A8C-8600-DADC38EE79D9");

    protected sealed override Guid DeviceIdentifier => new Guid("FC218D8B-D77E-4593-AECB-6EE63616DC5D");

    public sealed override Guid NetworkNodeType => XmsiModuleNetworkNodeType;

    public XmsiDmsModuleNetworkNodeIdentifier(string serialNumber)
      : base(serialNumber)
    {
    }

    public override string ToString() => "Xmsi(SN=" + this.SerialNumber + ")";
  }
}
