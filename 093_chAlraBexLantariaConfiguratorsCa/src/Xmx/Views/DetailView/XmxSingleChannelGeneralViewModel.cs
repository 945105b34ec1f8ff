using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView;

public class XmxSingleChannelGeneralViewModel : LantariaViewModelWithTransactionDependency<XmxSingleChannel>
{
    public sealed override XmxSingleChannel Model
    {
        get => GetValue<XmxSingleChannel>();
        set => SetValue(value);
    }

    public XmxSingleChannelGeneralViewModel(XmxSingleChannel singleChannel, IChannelAndProcessingFactoryService channelAndProcessingFactoryService, IMachineComponentPointConnectionService machineComponentPointConnectionService)
    {
        Model = singleChannel;
    }
}
