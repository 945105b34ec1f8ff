/*
 * Pairs a WPF axial fan user control with a view model that passes fixed, private dimensions to
 * the shared machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Fan;

public partial class FanAxial : UserControl
{
    public FanAxial()
    {
        this.InitializeComponent();
    }
}

public class FanAxialViewModel : MachineComponentViewModel
{
    /// <summary>
    /// These are private, so other code gets these dimensions only through the base constructor.
    /// </summary>
    private const double WIDTH = 44.995;
    private const double HEIGHT = 170.009;

    public FanAxialViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
