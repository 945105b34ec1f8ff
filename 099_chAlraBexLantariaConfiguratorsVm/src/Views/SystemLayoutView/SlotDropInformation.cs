/*
 * Carries the source and target slots of a drag-and-drop between slots.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public class SlotDropInformation
    {
        public ISlot SourceSlot { get; set; }

        public ISlot TargetSlot { get; set; }
    }
}
