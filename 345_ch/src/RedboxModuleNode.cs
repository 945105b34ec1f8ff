/*
 * Tree node for a Redbox DMS module: it accepts only a Redbox network node, shows a single device
 * overview pane, points firmware upgrades at the Redbox file filter and folder, and offers actions
 * according to which of the module's services are reachable right now.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Redbox;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Redbox;

internal class RedboxModuleNode : DmsModuleNode
{
    /// <summary>
    /// Created once and shared by every instance, so all Redbox module nodes report the same type
    /// object.
    /// </summary>
    private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType(StringTable.Get(27429));

    public override IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[] { DeviceOverviewPane.Descriptor.Instance };

    public override IActionDescriptor[] AvailableActions
    {
        get
        {
            // The list is rebuilt on each read, so the actions follow reachability as it changes.
            // Each service gates its own group independently, and with nothing reachable the
            // result is an empty array.
            List<IActionDescriptor> list = new List<IActionDescriptor>();
            if (base.NetworkNode.MainService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.RedboxFirmwareUpgradeActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TimeSynchronizationConfiguration.TimeSynchronizationConfigurationSpectrumMeasurementActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed.TestLedRedboxActionDescriptor>.Instance);
            }
            if (base.NetworkNode.AuxilaryTcpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Dms.DeviceManagementService.RedboxSaveDiagnosticsInfoActionDescriptor>.Instance);
            }
            if (base.NetworkNode.SysConfigUdpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Dms.DeviceManagementService.RedboxIpConfigurationActionDescriptor>.Instance);
            }
            return list.ToArray();
        }
    }

    public override SystemManagerNodeType Type => _nodeType;

    public override string FirmwareFileFilter => FirmwareUpgradeResources.RedboxFirmwareFileFilter;

    public override string FirmwareFolder => FirmwareUpgradeResources.RedboxFirmwareFolder;

    public RedboxModuleNode(DmsModuleNetworkNode networkNode, ISystemManagerNode parent)
        : base(networkNode, parent)
    {
        // The base constructor has already run by this point, so a non-Redbox node is rejected
        // only after the base class has been handed it.
        if (!(networkNode is RedboxDmsModuleNetworkNode))
        {
            throw new ArgumentException(StringTable.Get(26851), StringTable.Get(27410));
        }
    }
}
