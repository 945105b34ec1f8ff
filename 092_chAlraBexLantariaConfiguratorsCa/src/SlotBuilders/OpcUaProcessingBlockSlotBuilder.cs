using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.SlotBuilders;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.SlotBuilders
{
    public class OpcUaProcessingBlockSlotBuilder : AutoNamedSlotElementBuilder<OpcUaProcessingBlock>
    {
    }
}
