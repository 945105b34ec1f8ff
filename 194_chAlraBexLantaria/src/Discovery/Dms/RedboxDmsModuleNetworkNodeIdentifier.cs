/*
 * Redbox variant of the DMS module identifier: it supplies its own device GUID for equality, its
 * own node type GUID, and prints as Redbox(SN=serial).
 */
using System;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
  public class RedboxDmsModuleNetworkNodeIdentifier : DmsModuleNetworkNodeIdentifier
  {
    public static Guid RedBoxDmsModuleNetworkNodeType { get; } = new Guid("D9B566AE-975F-4E2F-A945-9C65C25384F8");

    protected sealed override Guid DeviceIdentifier => new Guid("80D039D5-9E99-4444-81A8-D76C3568DEC2");

    public sealed override Guid NetworkNodeType => RedBoxDmsModuleNetworkNodeType;

    public RedboxDmsModuleNetworkNodeIdentifier(string serialNumber)
      : base(serialNumber)
    {
    }

    public override string ToString() => "Redbox(SN=" + SerialNumber + ")";
  }
}
