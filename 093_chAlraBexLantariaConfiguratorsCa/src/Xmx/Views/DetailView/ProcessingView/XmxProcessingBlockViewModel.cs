using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxProcessingBlockViewModel : LantariaViewModelWithTransactionDependency<XmxProcessingBlock>
{
    public sealed override XmxProcessingBlock Model
    {
        get => GetValue<XmxProcessingBlock>();
        set => SetValue(value);
    }

    public XmxProcessingBlockViewModel(XmxProcessingBlock processingBlock)
    {
        Model = processingBlock;
    }
}
