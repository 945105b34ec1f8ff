using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxCustomDynamicProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxCustomDynamicProcessingBlockMonitoringSection>
{
    public sealed override XmxCustomDynamicProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxCustomDynamicProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxCustomDynamicProcessingBlockMonitoringSectionViewModel(XmxCustomDynamicProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
