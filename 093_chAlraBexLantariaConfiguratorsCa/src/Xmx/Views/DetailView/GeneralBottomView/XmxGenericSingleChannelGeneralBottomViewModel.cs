using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.GeneralBottomView;

public class XmxGenericSingleChannelGeneralBottomViewModel : LantariaViewModelWithTransactionDependency<XmxSingleChannel>
{
    public sealed override XmxSingleChannel Model
    {
        get => GetValue<XmxSingleChannel>();
        set => SetValue(value);
    }

    public XmxGenericSingleChannelGeneralBottomViewModel(XmxSingleChannel singleChannel)
    {
        Model = singleChannel;
    }
}
