using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxShaftRelativeProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxShaftRelativeProcessingBlockMonitoringSection>
{
    public sealed override XmxShaftRelativeProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxShaftRelativeProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxShaftRelativeProcessingBlockMonitoringSectionViewModel(XmxShaftRelativeProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
