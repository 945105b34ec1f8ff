using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection>
{
    public sealed override XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxBearingAbsoluteVibrationProcessingBlockMonitoringSectionViewModel(XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
