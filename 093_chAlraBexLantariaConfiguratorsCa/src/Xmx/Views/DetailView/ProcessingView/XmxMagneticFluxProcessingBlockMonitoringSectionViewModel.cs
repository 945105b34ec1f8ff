using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxMagneticFluxProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxMagneticFluxProcessingBlockMonitoringSection>
{
    public sealed override XmxMagneticFluxProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxMagneticFluxProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxMagneticFluxProcessingBlockMonitoringSectionViewModel(XmxMagneticFluxProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
