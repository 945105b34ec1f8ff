/*
 * A wizard content pane with no controls or logic of its own.
 */
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class BlankWizardControl : WizardContentPaneBase
    {
        public BlankWizardControl()
        {
        }
    }
}
