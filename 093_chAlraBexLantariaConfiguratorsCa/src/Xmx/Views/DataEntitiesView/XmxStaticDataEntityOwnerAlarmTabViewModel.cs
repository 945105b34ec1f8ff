using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DataEntitiesView;

public class XmxStaticDataEntityOwnerAlarmTabViewModel : LantariaViewModelWithTransactionDependency<IXmxStaticDataEntityOwner>
{
    public sealed override IXmxStaticDataEntityOwner Model
    {
        get => GetValue<IXmxStaticDataEntityOwner>();
        set => SetValue(value);
    }

    public XmxStaticDataEntityOwnerAlarmTabViewModel(IXmxStaticDataEntityOwner staticDataEntityOwner)
    {
        Model = staticDataEntityOwner;
    }
}
