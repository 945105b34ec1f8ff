using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxAirGapProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxAirGapProcessingBlockMonitoringSection>
{
    public sealed override XmxAirGapProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxAirGapProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxAirGapProcessingBlockMonitoringSectionViewModel(XmxAirGapProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
