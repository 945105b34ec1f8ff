using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection>
{
    public sealed override XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel(XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
