using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxStaticDataEntityOwnerAlarmTabViewModel : LantariaViewModelWithTransactionDependency<IXmxStaticDataEntityOwner>
{
    public sealed override IXmxStaticDataEntityOwner Model
    {
        get => GetValue<IXmxStaticDataEntityOwner>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(IXmxStaticDataEntityOwner.XmxStaticDataEntities))]
    public IEnumerable<IXmxStaticDataEntity> StaticDataEntities => Model?.XmxStaticDataEntities;

    public XmxStaticDataEntityOwnerAlarmTabViewModel(IXmxStaticDataEntityOwner staticDataEntityOwner)
    {
        Model = staticDataEntityOwner;
    }
}
