/*
 * Defines a maintenance action that reboots Telvodex cards and can run on several selected nodes
 * at once. Execute asks the user to confirm with a warning dialog. On Yes, RebootCards sends one
 * reboot call covering every selected card and then reports success. Xnp errors raised along the
 * way are logged and turned into ApplicationException messages for the user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.RebootCard
{
    internal class RebootCardActionDescriptor : BaseTelvodexActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.GetString(4141));

        private static RebootCardActionDescriptor? _instance;
        

        public override string Text => RebootCardResources.DescriptorText;

        public override Image Icon => RebootCardResources.DescriptorIcon;

        public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;

        public override bool IsMultiNodeAction => true;

        /// <summary>
        /// Created on first access and reused afterwards; the private constructor stops other code
        /// from making more instances.
        /// </summary>
        public static RebootCardActionDescriptor Instance => _instance ??= new RebootCardActionDescriptor();

        private RebootCardActionDescriptor()
            : base(StringTable.GetString(4191))
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // Nodes that are not TelvodexDeviceNode are dropped without notice. The filter is lazy and
            // only runs when RebootCards copies it to an array.
            IEnumerable<TelvodexDeviceNode> cards = nodes.OfType<TelvodexDeviceNode>();
            try
            {
                DialogResult dlgResult = LantariaMessageBox.Show(owner, RebootCardResources.WarningMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Any result other than Yes leaves the cards untouched.
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        RebootCards(owner, cards);
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (XnpException e)
            {
                _logger.Error(e);

                // Only failure, timeout and refused connection get user-facing messages; other
                // error codes propagate unchanged.
                switch (e.ErrorCode)
                {
                    case XnpErrorCode.Failure:
                        // For a general failure, the Xnp message itself becomes the shown text.
                        throw new ApplicationException(e.Message);
                    case XnpErrorCode.Timeout:
                        throw new ApplicationException(SystemManager.Telvodex.Properties.Resources.ErrorMsg_RequestTimeout);
                    case XnpErrorCode.ConnectionRefused:
                        throw new ApplicationException(SystemManager.Telvodex.Properties.Resources.ErrorMsg_CardRefuseConnection);
                    default:
                        // A bare throw keeps the original exception and its stack trace.
                        throw;
                }
            }
        }

        private void RebootCards(IWin32Window owner, IEnumerable<TelvodexDeviceNode> cards)
        {
            // ToArray runs the lazy filter once, so all cards go in one call; if no device nodes
            // were selected, an empty array is passed.
            ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.XnpDataProvider.Calls.RebootCard.RebootCardCall rebootCardAction = new(cards.ToArray());
            rebootCardAction.Execute();

            // Reached only if Execute returned without throwing, so a failed reboot never shows
            // this message.
            LantariaMessageBox.Show(owner, RebootCardResources.SuccessMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
