using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel
{
    public static class Mpc4g2ProcessingBlockSelectionWizard
    {
        public static void Open(ISlot slot)
        {
            PrismServiceProvider.Instance.GetService<ISlotItemBuilderService>().Build(slot);
        }
    }
}
