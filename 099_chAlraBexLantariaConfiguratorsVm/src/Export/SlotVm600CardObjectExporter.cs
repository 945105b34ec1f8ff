using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Common.Export;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Export
{
    public class SlotVm600CardObjectExporter : SlotObjectExporter
    {
        public override int Priority => 200;

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Slot<Vm600Card>;
        }
    }
}
