using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.GeneralBottomView;

public class XmxTachoChannelGeneralBottomViewModel : XmxGenericSingleChannelGeneralBottomViewModel
{
    public XmxTachoChannelGeneralBottomViewModel(XmxTachoChannel tachoChannel)
        : base(tachoChannel)
    {
    }
}
