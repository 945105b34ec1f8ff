using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView;

public class XmxMultiChannelGeneralViewModel : LantariaViewModelWithTransactionDependency<IXmxMultiChannel>
{
    public sealed override IXmxMultiChannel Model
    {
        get => GetValue<IXmxMultiChannel>();
        set => SetValue(value);
    }

    public XmxMultiChannelGeneralViewModel(IXmxMultiChannel multiChannel)
    {
        Model = multiChannel;
    }
}
