using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.DetailView;

/// <summary>
///     Xmx view model.
/// </summary>
public class XmxDevicePropertiesViewModel : LantariaViewModel
{
    /// <summary>
    ///     The <see cref="XmxDevice" /> the view model is representing.
    /// </summary>
    public XmxDevice XmxDevice
    {
        get => GetValue<XmxDevice>();
        // Set by the owning view whenever its XmxDevice dependency property changes.
        set => SetValue(value);
    }
}
