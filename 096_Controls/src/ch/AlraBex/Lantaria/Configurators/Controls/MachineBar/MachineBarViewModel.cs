using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.MachineBar;

public class MachineBarViewModel : LantariaViewModel
{
    public Machine Machine { get; }

    public ICommand SelectMachineCommand { get; }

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

    public bool IsMachineSelected
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public MachineBarViewModel(Machine machine, ICommand selectMachineCommand)
    {
        Machine = machine;
        SelectMachineCommand = selectMachineCommand;
    }
}
