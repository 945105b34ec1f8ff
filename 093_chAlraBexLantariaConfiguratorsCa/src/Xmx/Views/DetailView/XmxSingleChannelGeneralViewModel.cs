using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using MachineryTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView;

public class XmxSingleChannelGeneralViewModel : LantariaViewModelWithTransactionDependency<XmxSingleChannel>
{
    private readonly IChannelAndProcessingFactoryService _channelAndProcessingFactoryService;
    private readonly IMachineComponentPointConnectionService _machineComponentPointConnectionService;

    public sealed override XmxSingleChannel Model
    {
        get => GetValue<XmxSingleChannel>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(XmxSingleChannel.ProcessingBlock))]
    public IEnumerable<IChannelAndProcessingFactory> ProcessingFactories => Model?.Slot == null ? Enumerable.Empty<IChannelAndProcessingFactory>() : _channelAndProcessingFactoryService.GetFactories().Where(factory => factory.IsCompatible(Model.Slot)).ToList();

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(XmxSingleChannel.ProcessingBlock))]
    public bool IsConnectedToMachinery => Model?.ProcessingBlock?.AssociatedMachineryNode != null;

    public DelegateCommand DisconnectProcessingCommand { get; }

    public XmxSingleChannelGeneralViewModel(XmxSingleChannel singleChannel, IChannelAndProcessingFactoryService channelAndProcessingFactoryService, IMachineComponentPointConnectionService machineComponentPointConnectionService)
    {
        _channelAndProcessingFactoryService = channelAndProcessingFactoryService;
        _machineComponentPointConnectionService = machineComponentPointConnectionService;
        Model = singleChannel;
        DisconnectProcessingCommand = new DelegateCommand(DisconnectProcessing);
    }

    private void DisconnectProcessing()
    {
        IPointProcessingBlock processingBlock = Model?.ProcessingBlock;

        if (processingBlock?.AssociatedMachineryNode == null)
        {
            return;
        }

        WrapChangeInTransactionWithCustomMessage(() => _machineComponentPointConnectionService.DisconnectMachineComponentFromProcessingBlock(processingBlock), MachineryTexts.DisconnectProcessing);
    }
}
