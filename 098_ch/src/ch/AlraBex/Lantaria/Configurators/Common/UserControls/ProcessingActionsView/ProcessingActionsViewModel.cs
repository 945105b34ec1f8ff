using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.ProcessingActionsView;

public class ProcessingActionsViewModel : LantariaViewModel
{
    public DescribedMachineComponent MachineComponent { get; }

    public double Top
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    public double Left
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    public ProcessingActionsViewModel(DescribedMachineComponent machineComponent)
    {
        MachineComponent = machineComponent;
    }
}
