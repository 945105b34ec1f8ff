/*
 * Tree node for an Xtran DMS module: it requires an Xtran network node, shows one device overview
 * pane, uses the Xtran firmware file filter and folder, and offers actions according to which of
 * its services are currently reachable.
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
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;

internal class XtranModuleNode : DmsModuleNode
{
    /// <summary>
    /// Shared by all instances; created once when the class is first used.
    /// </summary>
    private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType(StringTable.Get(27953));

    /// <summary>
    /// Returns a new one-element array on every read.
    /// </summary>
    public override IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[] { DeviceOverviewPane.Descriptor.Instance };

    public override IActionDescriptor[] AvailableActions
    {
        get
        {
            // Recomputed on each read. A reachable main service adds five actions, among them
            // reboot and clear configuration; the auxiliary TCP service adds diagnostics saving;
            // the system configuration UDP service adds IP configuration. With all three reachable
            // the array holds seven descriptors, and with none reachable it is empty.
            List<IActionDescriptor> list = new List<IActionDescriptor>();
            if (base.NetworkNode.MainService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.XtranFirmwareUpgradeActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TimeSynchronizationConfiguration.TimeSynchronizationConfigurationDn2ssmActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed.TestLedDmsActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.XTranRebootDeviceActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.XTranClearConfigurationNodeActionDescriptor>.Instance);
            }
            if (base.NetworkNode.AuxilaryTcpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.SaveDiagnosticsInfo.SaveDiagnosticsInfoDmsActionDescriptor>.Instance);
            }
            if (base.NetworkNode.SysConfigUdpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Dms.DeviceManagementService.XtranIpConfigurationActionDescriptor>.Instance);
            }
            return list.ToArray();
        }
    }

    public override SystemManagerNodeType Type => _nodeType;

    public override string FirmwareFileFilter => FirmwareUpgradeResources.XtranFirmwareFileFilter;

    public override string FirmwareFolder => FirmwareUpgradeResources.XtranFirmwareFolder;

    public XtranModuleNode(DmsModuleNetworkNode networkNode, ISystemManagerNode parent)
        : base(networkNode, parent)
    {
        // The base constructor has already stored the node when this check runs; any other network
        // node type makes construction fail with an ArgumentException.
        if (!(networkNode is XtranDmsModuleNetworkNode))
        {
            throw new ArgumentException(StringTable.Get(27371), StringTable.Get(27941));
        }
    }
}
