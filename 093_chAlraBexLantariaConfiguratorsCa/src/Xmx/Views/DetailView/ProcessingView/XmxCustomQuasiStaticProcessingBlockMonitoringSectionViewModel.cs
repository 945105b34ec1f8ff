using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.CustomQuasiStatic;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxCustomQuasiStaticProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxCustomQuasiStaticProcessingBlockMonitoringSection>
{
    public sealed override XmxCustomQuasiStaticProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxCustomQuasiStaticProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxCustomQuasiStaticProcessingBlockMonitoringSectionViewModel(XmxCustomQuasiStaticProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
