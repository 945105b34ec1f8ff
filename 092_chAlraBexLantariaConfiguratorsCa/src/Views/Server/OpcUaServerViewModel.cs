using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.Server;

public class OpcUaServerViewModel : LantariaViewModelWithTransactionDependency<OpcUaServer>
{
    public sealed override OpcUaServer Model
    {
        get => GetValue<OpcUaServer>();
        set => SetValue(value);
    }

    public OpcUaServerViewModel(OpcUaServer opcUaServer)
    {
        Model = opcUaServer;
    }
}
