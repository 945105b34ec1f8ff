/*
 * Tree node for an Xmsi DMS module: it accepts only an Xmsi network node, shows one device
 * overview pane, uses the Xmsi firmware file filter and folder, and builds its action list from
 * the current reachability of three services. Unlike the other module nodes, one action also
 * depends on the command set version reported by the main service.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Xmsi;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;

internal class XmsiModuleNode : DmsModuleNode
{
    /// <summary>
    /// Built once per process and shared by all instances.
    /// </summary>
    private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType(StringTable.Get(27160));

    public override IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[] { DeviceOverviewPane.Descriptor.Instance };

    public override IActionDescriptor[] AvailableActions
    {
        get
        {
            // Rebuilt on every read. The main, auxiliary TCP and system configuration UDP services
            // each gate their own actions, so any subset can appear, and nothing reachable gives
            // an empty array.
            List<IActionDescriptor> list = new List<IActionDescriptor>();
            if (base.NetworkNode.MainService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.XmsiFirmwareUpgradeActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TimeSynchronizationConfiguration.TimeSynchronizationConfigurationRedboxActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed.TestLedXmsiDn2ssmActionDescriptor>.Instance);
                // The version may be null, and a lifted comparison with null is false, so an
                // unknown version leaves out the GSD download action.
                int? commandSetVersion = base.NetworkNode.MainService.CommandSetVersion;
                int minimumCommandSetVersion = ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi.DownloadGsdFileActionDescriptor.MinimumCommandSetVersion;
                // The test is strictly greater: with a minimum of 3, version 3 is excluded and
                // version 4 adds the action.
                if (commandSetVersion > minimumCommandSetVersion)
                {
                    list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi.DownloadGsdFileActionDescriptor>.Instance);
                }
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.XmsiRebootDeviceActionDescriptor>.Instance);
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.XmsiClearConfigurationNodeActionDescriptor>.Instance);
            }
            if (base.NetworkNode.AuxilaryTcpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.SaveDiagnosticsInfo.SaveDiagnosticsInfoRedboxActionDescriptor>.Instance);
            }
            if (base.NetworkNode.SysConfigUdpService.IsReachable())
            {
                list.Add(Singleton<ch.AlraBex.Lantaria.Dms.DeviceManagementService.XmsiIpConfigurationActionDescriptor>.Instance);
            }
            return list.ToArray();
        }
    }

    public override SystemManagerNodeType Type => _nodeType;

    public override string FirmwareFileFilter => FirmwareUpgradeResources.XmsiFirmwareFileFilter;

    public override string FirmwareFolder => FirmwareUpgradeResources.XmsiFirmwareFolder;

    public XmsiModuleNode(DmsModuleNetworkNode networkNode, ISystemManagerNode parent)
        : base(networkNode, parent)
    {
        // Checked after the base constructor has already received the node, so a wrong node type
        // fails construction with an ArgumentException.
        if (!(networkNode is XmsiDmsModuleNetworkNode))
        {
            throw new ArgumentException(StringTable.Get(27616), StringTable.Get(27148));
        }
    }
}
