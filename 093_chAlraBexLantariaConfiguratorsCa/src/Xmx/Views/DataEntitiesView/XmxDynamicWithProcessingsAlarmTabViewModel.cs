using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxDynamicWithProcessingsAlarmTabViewModel : LantariaViewModelWithTransactionDependency<XmxDynamicWithProcessingsProcessingBlock>
{
    public sealed override XmxDynamicWithProcessingsProcessingBlock Model
    {
        get => GetValue<XmxDynamicWithProcessingsProcessingBlock>();
        set => SetValue(value);
    }

    public XmxDynamicWithProcessingsAlarmTabViewModel(XmxDynamicWithProcessingsProcessingBlock processingBlock)
    {
        Model = processingBlock;
    }
}
