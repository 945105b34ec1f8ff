using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView;

public class XmxQuadJournalBearingVibrationProcessingBlockMonitoringSectionViewModel : LantariaViewModelWithTransactionDependency<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection>
{
    public sealed override XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection Model
    {
        get => GetValue<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection>();
        set => SetValue(value);
    }

    public XmxQuadJournalBearingVibrationProcessingBlockMonitoringSectionViewModel(XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection monitoringSection)
    {
        Model = monitoringSection;
    }
}
