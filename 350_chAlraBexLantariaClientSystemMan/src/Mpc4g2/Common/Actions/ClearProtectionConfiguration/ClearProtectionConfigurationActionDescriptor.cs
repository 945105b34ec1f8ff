using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration
{
    public class ClearProtectionConfigurationActionDescriptor : BaseActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ClearProtectionConfigurationActionDescriptor");

        /// <summary>
        /// Name of the action
        /// </summary>
        public override string Text => ClearProtectionConfigurationResources.DescriptorText;

        /// <summary>
        /// Icon corresponding to this action
        /// </summary>
        public override Image Icon
        {
            get
            {
                var icon = ClearProtectionConfigurationResources.ClearProtectionConfigurationIcon;
                icon.MakeTransparent(icon.GetPixel(0, 0));
                return icon;
            }
        }

        /// <summary>
        /// Category of this action
        /// </summary>
        public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;

        /// <summary>
        /// Can clearing configuration be performed on multiple modules simultaneously.
        /// </summary>
        public override bool IsMultiNodeAction => true;

        /// <summary>
        /// Order of display in the actions list.
        /// </summary>
        public override int SortIndex => 2;

        /// <summary>
        /// ClearProtectionConfiguration Constructor
        /// </summary>
        public ClearProtectionConfigurationActionDescriptor() : base("ClearProtectionConfiguration")
        {
        }

        /// <summary>
        /// Execute the action
        /// </summary>
        /// <param name="owner">Owner of the message boxes displayed during action.</param>
        /// <param name="nodes">Nodes to work with.</param>
        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // Nothing is contacted unless the user answers Yes.
            if (LantariaMessageBox.ShowQuestionYesNo(owner, ClearProtectionConfigurationResources.ClearConfirmationMessage) == DialogResult.Yes)
            {
                try
                {
                    // A node that is not an IMpc4g2DeviceNode becomes null here; IsAuthorized only
                    // offers the action when every selected node has that type.
                    var action = CreateAction(nodes.Select(node => node as IMpc4g2DeviceNode));
                    action.Execute(out var modulesWhereClearProtectionConfigurationFailed);
                    // Per-module failures are returned, not thrown, and shown together as one line
                    // per module, "module text - reason", below the general error text.
                    if (modulesWhereClearProtectionConfigurationFailed.Any())
                    {
                        var errorMessage = string.Join(Environment.NewLine, modulesWhereClearProtectionConfigurationFailed.Select(deviceWithError => deviceWithError.Item1.Text + " - " + deviceWithError.Item2));
                        var message = $"{ClearProtectionConfigurationResources.ClearProtectionConfigurationError + Environment.NewLine + Environment.NewLine + errorMessage}";
                        LantariaMessageBox.ShowError(owner, message);
                        return;
                    }

                    LantariaMessageBox.ShowInformation(owner, ClearProtectionConfigurationResources.ClearProtectionConfigurationDone);
                }
                catch (XnpException ex)
                {
                    _logger.Error(ex);
                    LantariaMessageBox.ShowError(owner, ex);
                }
            }
        }

        /// <summary>
        /// Determines at design time if this action can be performed on the current nodes taking into account the authorization level.
        /// </summary>
        /// <param name="selectedNodes">Nodes to work with.</param>
        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            // Authorization here only checks node type; an empty selection passes because All
            // returns true on an empty sequence.
            return selectedNodes.All(systemManagerNode => systemManagerNode is IMpc4g2DeviceNode);
        }

        private ClearProtectionConfigurationAction CreateAction(IEnumerable<IMpc4g2DeviceNode> deviceNodes)
        {
            return new ClearProtectionConfigurationAction(deviceNodes, _logger);
        }
    }
}
