using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxDataEntitiesTabViewModel : LantariaViewModelWithTransactionDependency<XmxProcessingBlock>
{
    public sealed override XmxProcessingBlock Model
    {
        get => GetValue<XmxProcessingBlock>();
        set => SetValue(value);
    }

    public CustomFullDisplayRangeDataEntitiesControlViewModel CustomFullDisplayRangeDataEntitiesControlViewModel
    {
        get => GetValue<CustomFullDisplayRangeDataEntitiesControlViewModel>();
        set => SetValue(value);
    }

    public XmxDataEntitiesTabViewModel(XmxProcessingBlock processingBlock)
    {
        Model = processingBlock;
        RefreshCustomFullDisplayRangeDataEntitiesControlViewModel();
    }

    protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        if (e.PropertyName == nameof(XmxProcessingBlock.Monitoring))
        {
            RefreshCustomFullDisplayRangeDataEntitiesControlViewModel();
        }
    }

    private void RefreshCustomFullDisplayRangeDataEntitiesControlViewModel()
    {
        CustomFullDisplayRangeDataEntitiesControlViewModel?.Dispose();
        CustomFullDisplayRangeDataEntitiesControlViewModel = Model?.Monitoring is ICustomFullDisplayRangeDataEntityOwner owner ? new CustomFullDisplayRangeDataEntitiesControlViewModel(owner, false) : null;
    }
}
