using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxDynamicWithProcessingsAlarmTabViewModel : LantariaViewModelWithTransactionDependency<XmxDynamicWithProcessingsProcessingBlock>
{
    public sealed override XmxDynamicWithProcessingsProcessingBlock Model
    {
        get => GetValue<XmxDynamicWithProcessingsProcessingBlock>();
        set => SetValue(value);
    }

    public XmxStaticDataEntityOwnerAlarmTabViewModel StandardProcessingAlarmTabViewModel
    {
        get => GetValue<XmxStaticDataEntityOwnerAlarmTabViewModel>();
        set => SetValue(value);
    }

    public XmxStaticDataEntityOwnerAlarmTabViewModel AuxiliaryProcessingAlarmTabViewModel
    {
        get => GetValue<XmxStaticDataEntityOwnerAlarmTabViewModel>();
        set => SetValue(value);
    }

    public XmxDynamicWithProcessingsAlarmTabViewModel(XmxDynamicWithProcessingsProcessingBlock processingBlock)
    {
        Model = processingBlock;
        RefreshProcessingAlarmTabs();
    }

    protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        if (e.PropertyName == nameof(XmxDynamicWithProcessingsProcessingBlock.Monitoring))
        {
            RefreshProcessingAlarmTabs();
        }
    }

    private void RefreshProcessingAlarmTabs()
    {
        var monitoring = Model?.Monitoring;
        StandardProcessingAlarmTabViewModel = monitoring?.StandardProcessing != null ? new XmxStaticDataEntityOwnerAlarmTabViewModel(monitoring.StandardProcessing) : null;
        AuxiliaryProcessingAlarmTabViewModel = monitoring?.AuxiliaryProcessing != null ? new XmxStaticDataEntityOwnerAlarmTabViewModel(monitoring.AuxiliaryProcessing) : null;
    }
}
