using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxSpeedProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxSpeedProcessingBlockMonitoringSection>
{
    public sealed override XmxSpeedProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxSpeedProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxSpeedProcessingBlockMonitoringSectionViewModel(XmxSpeedProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
