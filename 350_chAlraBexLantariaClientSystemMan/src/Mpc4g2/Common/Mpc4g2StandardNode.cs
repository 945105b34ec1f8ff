/*
 * Represents a standard MPC4G2 device as a node in the system manager tree, built from a network
 * node and a parent node. It shows one overview pane and builds its action list anew on each read
 * by checking three services of the network node: the main service, the auxiliary TCP service and
 * the system configuration UDP service. Each reachable service adds its own group of shared
 * singleton action descriptors, so the list is empty if none answers. The node type is a static
 * instance, and the firmware file filter and folder come from resource strings.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ProtectionTest;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    class Mpc4g2StandardNode : Mpc4g2Node
    {
        /// <summary>
        /// One node type instance shared by every MPC4G2 standard node and returned by Type.
        /// </summary>
        private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType("MPC4G2");

       

        /// <summary>
        /// A new array is built on each read, always holding just the overview pane descriptor.
        /// </summary>
        public override IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[]
        {
            Mpc4g2StandardDeviceOverviewPane.Descriptor.Instance,
        };

        public override IActionDescriptor[] AvailableActions
        {
            // Reachability is checked on every read, so an array taken earlier may still list
            // actions whose service has since stopped answering.
            get
            {
                var result = new List<IActionDescriptor>();

                // The groups add up: main service alone gives twelve actions, all three services
                // give sixteen, in the order added here.
                if (NetworkNode.MainService.IsReachable())
                {
                    result.Add(Singleton<ProtectionTestActionDescriptor>.Instance);
                    result.Add(Singleton<ClearProtectionConfigurationActionDescriptor>.Instance);
                    result.Add(Singleton<SetTimeActionDescriptor>.Instance);
                    result.Add(Singleton<RestartApplicationActionDescriptor>.Instance);
                    result.Add(Singleton<ResetDeviceActionDescriptor>.Instance);
                    result.Add(Singleton<SetSerialNumberActionDescriptor>.Instance);
                    result.Add(Singleton<ClearDeviceTagActionDescriptor>.Instance);
                    result.Add(Singleton<SetDeviceTagActionDescriptor>.Instance);
                    result.Add(Singleton<Mpc4g2Standard.UI.Mpc4g2StandardNtpConfigurationActionDescriptor>.Instance);
                    result.Add(Singleton<Mpc4g2Standard.UI.Mpc4g2StandardParallelUpgradeFirmwareActionDescriptor>.Instance);
                    result.Add(Singleton<Actions.SetLicense.SetLicenseActionDescriptor>.Instance);
                    result.Add(Singleton<SaveDeviceLicensingInfoActionDescriptor>.Instance);
                }
                // Device restart and diagnostics export need only the auxiliary TCP service, not
                // the main service.
                if (NetworkNode.AuxiliaryTcpService.IsReachable())
                {
                    result.Add(Singleton<RestartDeviceActionDescriptor>.Instance);
                    result.Add(Singleton<Mpc4g2Standard.UI.Mpc4g2StandardSaveDiagnosticsInfoActionDescriptor>.Instance);
                }
                // Tag and IP configuration go through the UDP configuration service, so they can
                // be offered even when the main service is unreachable.
                if (NetworkNode.SysConfigUdpService.IsReachable())
                {
                    result.Add(Singleton<SetTagActionDescriptor>.Instance);
                    result.Add(Singleton<Mpc4g2Standard.UI.Mpc4g2StandardIpConfigurationActionDescriptor>.Instance);
                }

                return result.ToArray();
            }
        }
        public override SystemManagerNodeType Type => _nodeType;

        /// <summary>
        /// Filter and folder are used for firmware upgrades of this device kind.
        /// </summary>
        public override string FirmwareFileFilter => Common.Actions.FirmwareUpgrade.FirmwareUpgradeResources.Mpc4g2StandardFirmwareFileFilter;

        public override string FirmwareFolder => Common.Actions.FirmwareUpgrade.FirmwareUpgradeResources.Mpc4g2StandardFirmwareFolder;

        /// <summary>
        /// No setup of its own; the network node and parent go straight to the base class.
        /// </summary>
        public Mpc4g2StandardNode(IMpc4g2NetworkNode networkNode, ISystemManagerNode parent)
            : base(networkNode, parent)
        {
        }
    }
}
