using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection>
{
    public sealed override XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSectionViewModel(XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
