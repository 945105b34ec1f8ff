using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.SlotBuilders;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.SlotBuilders
{
    public class OpcProcessingBlockSlotBuilder : AutoNamedSlotElementBuilder<OpcProcessingBlock>
    {
    }
}
