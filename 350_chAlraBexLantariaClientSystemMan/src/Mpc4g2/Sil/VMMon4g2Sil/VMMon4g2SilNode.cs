/*
 * Represents a VMMon4g2 SIL device as a node in the system manager tree, built on the shared
 * Mpc4g2Node behaviour. It offers a single overview pane and fixed firmware upgrade settings. Its
 * action list is rebuilt on every read from whichever of the network node's three services
 * currently answer, so the menu follows the device's reachability.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Sil.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ProtectionTest;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartGroupId;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartSensorConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartDeviceConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ModbusSlaveConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartAlarmLogOnly;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartTripMultiply;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Sil.VMMon4g2Sil
{
    internal class VMMon4g2SilNode : Mpc4g2Node
    {
        /// <summary>
        /// Shared by every instance and returned unchanged by Type.
        /// </summary>
        private static readonly SystemManagerNodeType _nodeType = SystemManagerNodeType.VMMon4g2;
        public override IPaneDescriptor[] DisplayablePanes
        {
            get
            {
                // A fresh array is built on each read and holds only the SIL device overview pane.
                return new IPaneDescriptor[] { Mpc4g2SilDeviceOverviewPane.Descriptor.Instance };
            }
        }

        public override IActionDescriptor[] AvailableActions
        {
            get
            {
                // Built anew on each read, so the actions match reachability at call time; if no
                // service answers, an empty array is returned.
                List<IActionDescriptor> actionList = new List<IActionDescriptor>();
                // These eight actions all depend on the main service.
                if (NetworkNode.MainService.IsReachable())
                {
                    actionList.Add(Singleton<ProtectionTestActionDescriptor>.Instance);
                    actionList.Add(Singleton<ClearProtectionConfigurationActionDescriptor>.Instance);
                    actionList.Add(RestartGroupIdActionDescriptor.Instance);
                    actionList.Add(RestartSensorConfigurationActionDescriptor.Instance);
                    actionList.Add(RestartDeviceConfigurationActionDescriptor.Instance);
                    actionList.Add(ModbusSlaveConfigurationActionDescriptor.Instance);
                    actionList.Add(RestartAlarmLogOnlyActionDescriptor.Instance);
                    actionList.Add(ResetTripMultiplyActionDescriptor.Instance);
                }

                // Each service check is independent, so any mix of action groups can appear, for
                // example only the web configuration action when just the auxiliary TCP service
                // answers.
                if (base.NetworkNode.AuxiliaryTcpService.IsReachable())
                {
                    actionList.Add(XWebConfigurationActionDescriptor.Instance);
                }

                // The trip map action depends only on the system configuration UDP service.
                if (base.NetworkNode.SysConfigUdpService.IsReachable())
                {
                    actionList.Add(TripMapActionDescriptor.Instance);
                }

                // The array keeps insertion order: main service actions, then web configuration,
                // then trip map.
                return actionList.ToArray();
            }
        }

        public override SystemManagerNodeType Type
        {
            get { return _nodeType; }
        }

        public override string FirmwareFileFilter
        {
            // The firmware filter and folder come from the SIL entries of
            // FirmwareUpgradeResources.
            get { return FirmwareUpgradeResources.Mpc4g2SilFirmwareFileFilter; }
        }

        public override string FirmwareFolder
        {
            get { return FirmwareUpgradeResources.Mpc4g2SilFirmwareFolder; }
        }

        /// <summary>
        /// Passes both arguments to Mpc4g2Node, which supplies the NetworkNode that
        /// AvailableActions checks.
        /// </summary>
        public VMMon4g2SilNode(IMpc4g2NetworkNode networkNode, ISystemManagerNode parent)
            : base(networkNode, parent)
        { }
    }
}
