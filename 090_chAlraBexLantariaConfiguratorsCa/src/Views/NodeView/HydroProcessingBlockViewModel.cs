using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.NodeView;

public class HydroProcessingBlockViewModel : SlotViewModel
{
    public HydroProcessingBlock ProcessingBlock { get; }

    public HydroProcessingBlockViewModel(HydroProcessingBlock processingBlock)
    {
        ProcessingBlock = processingBlock;
    }
}
