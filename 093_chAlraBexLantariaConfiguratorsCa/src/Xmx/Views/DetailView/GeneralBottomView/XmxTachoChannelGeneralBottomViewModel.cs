using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.GeneralBottomView;

public class XmxTachoChannelGeneralBottomViewModel : XmxGenericSingleChannelGeneralBottomViewModel
{
    [DependsOnProperty(nameof(Model))]
    public XmxTachoChannel TachoChannel => (XmxTachoChannel)Model;

    public XmxTachoChannelGeneralBottomViewModel(XmxTachoChannel tachoChannel)
        : base(tachoChannel)
    {
    }
}
