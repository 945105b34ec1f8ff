using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxDualShaftRelativeProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxDualShaftRelativeProcessingBlockMonitoringSection>
{
    public sealed override XmxDualShaftRelativeProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxDualShaftRelativeProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxDualShaftRelativeProcessingBlockMonitoringSectionViewModel(XmxDualShaftRelativeProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
