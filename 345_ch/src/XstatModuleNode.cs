/*
 * Tree node for an Xstat DMS module: it requires an Xstat network node, shows one device overview
 * pane, uses the Xstat firmware file filter and folder, and lists actions according to which
 * services are reachable now.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Xtran;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;

internal class XstatModuleNode : DmsModuleNode
{
    /// <summary>
    /// One type object, built once, is returned by every instance.
    /// </summary>
    private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(StringTable.Get(27293));

    /// <summary>
    /// A fresh one-element array is returned on every read.
    /// </summary>
    public override IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[] { DeviceOverviewPane.Descriptor.Instance };

    public override IActionDescriptor[] AvailableActions
    {
        get
        {
            // Built anew on each read. The main service gates two actions, the auxiliary TCP
            // service one and the system configuration UDP service one, so at most four
            // descriptors come back, in that order.
            List<IActionDescriptor> list = new List<IActionDescriptor>();
            if (base.NetworkNode.MainService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.XstatFirmwareUpgradeActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed.TestLedSpectrumMeasurementActionDescriptor>.Instance);
            }
            if (base.NetworkNode.AuxilaryTcpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.SaveDiagnosticsInfo.SaveDiagnosticsInfoSpectrumMeasurementActionDescriptor>.Instance);
            }
            if (base.NetworkNode.SysConfigUdpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Dms.DeviceManagementService.XtranCompatibleIpConfigurationActionDescriptor>.Instance);
            }
            return list.ToArray();
        }
    }

    public override SystemManagerNodeType Type => m_nodeType;

    public override string FirmwareFileFilter => FirmwareUpgradeResources.XstatFirmwareFileFilter;

    public override string FirmwareFolder => FirmwareUpgradeResources.XstatFirmwareFolder;

    public XstatModuleNode(DmsModuleNetworkNode networkNode, ISystemManagerNode parent)
        : base(networkNode, parent)
    {
        // The type test runs after the base constructor, so a wrong network node type surfaces as
        // an ArgumentException from this constructor.
        if (!(networkNode is XstatDmsModuleNetworkNode))
        {
            throw new ArgumentException(StringTable.Get(27238), StringTable.Get(27281));
        }
    }
}
