using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxDataEntitiesTabViewModel : LantariaViewModelWithTransactionDependency<XmxProcessingBlock>
{
    public sealed override XmxProcessingBlock Model
    {
        get => GetValue<XmxProcessingBlock>();
        set => SetValue(value);
    }

    public XmxDataEntitiesTabViewModel(XmxProcessingBlock processingBlock)
    {
        Model = processingBlock;
    }
}
