/*
 * Adds the LED test to the maintenance category. Execute takes one node from the selection and has
 * the subclass build the matching TestLedAction. It then runs the action and reports success in a
 * message box; when an XnpException occurs, it logs the exception and shows it instead.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed
{
    internal abstract class TestLedActionDescriptor : BaseActionDescriptorOld
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TestLedActionDescriptor));

        protected abstract TestLedAction CreateAction(ISystemManagerNode node);

        public override string Text
        {
            get { return TestLedResources.DescriptorText; }
        }

        public override Image Icon
        {
            get
            {
                Bitmap icon = TestLedResources.DescriptorIcon;
                // MakeTransparent makes every pixel that has the color of the top left corner
                // transparent, treating that corner as the background.
                icon.MakeTransparent(icon.GetPixel(0, 0));
                return icon;
            }
        }

        public override ICategoryDescriptor Category
        {
            get { return MaintenanceCategoryDescriptor.Instance; }
        }

        public override int SortIndex
        {
            get { return 1; }
        }

        public TestLedActionDescriptor(string identifier)
            : base(identifier)
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // A null node ends the method without showing any message.
            ISystemManagerNode node = ExtractNode<ISystemManagerNode>(nodes);
            if (node != null)
            {
                // Exceptions of other types, such as InvalidCastException from CreateAction, are
                // not caught here and leave Execute.
                try
                {
                    CreateAction(node).ExecuteAction(node);
                    // This message is shown only after ExecuteAction returns without throwing.
                    LantariaMessageBox.ShowInformation("The LED test has been started.");
                }
                catch (XnpException ex)
                {
                    // The exception is logged with a null message and then shown to the user.
                    _logger.Error(ex, null);
                    LantariaMessageBox.ShowError(ex);
                }
            }
        }

        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            // There is no permission check, so every selection is authorized.
            return true;
        }
    }
}
