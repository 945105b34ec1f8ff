/*
 * Registers a single-node context action that erases the license on an MPC4G2 device. It is
 * offered only when exactly one device node is selected, and Execute hands that node to
 * EraseLicenseViaIpAddress, which runs the confirmation, connection, pairing and erase sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.EraseLicense
{
    internal class EraseLicenseAction : BaseActionDescriptor
    {
        #region Constructors

        public EraseLicenseAction() : base("EraseLicense")
        {
        }

        #endregion

        #region Properties

        public override string Text => EraseLicenseResources.DescriptorText;

        public override Image Icon => EraseLicenseResources.DescriptorIcon;

        public override ICategoryDescriptor Category => LicensingCategoryDescriptor.Instance;

        public override bool IsMultiNodeAction => false;

        #endregion


        #region Overriden Methods

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            if (nodes != null)
            {
                // Only the first node that is a device node is used, and any other nodes are
                // skipped; with no device node nothing happens and no message is shown.
                var module = nodes.OfType<IMpc4g2DeviceNode>().FirstOrDefault();

                if (module != null)
                {
                    var eraseLicenseViaIp = new EraseLicenseViaIpAddress(module);
                    eraseLicenseViaIp.Execute();
                }
            }
        }

        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            // Both conditions must hold, so a lone node of another type, or two device nodes, keep
            // the action unavailable.
            return selectedNodes.Count() == 1 && selectedNodes.First() is IMpc4g2DeviceNode;
        }

        #endregion
    }
}
