using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView;

public class XmxDevicePropertiesContainerViewModel : LantariaViewModelWithTransactionDependency<XmxDevice>
{
    public sealed override XmxDevice Model
    {
        get => GetValue<XmxDevice>();
        set => SetValue(value);
    }

    public XmxDevicePropertiesContainerViewModel(XmxDevice device)
    {
        Model = device;
    }
}
