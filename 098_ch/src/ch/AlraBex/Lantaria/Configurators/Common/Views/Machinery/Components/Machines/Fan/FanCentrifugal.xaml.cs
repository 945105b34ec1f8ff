/*
 * Pairs a WPF centrifugal fan user control with a view model that passes fixed, private dimensions
 * to the shared machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Fan;

public partial class FanCentrifugal : UserControl
{
    public FanCentrifugal()
    {
        this.InitializeComponent();
    }
}

public class FanCentrifugalViewModel : MachineComponentViewModel
{
    /// <summary>
    /// Width and height are single private values, with no stacked sensor or gap terms as some
    /// other view models here have.
    /// </summary>
    private const double WIDTH = 85;
    private const double HEIGHT = 102.126;
    
    public FanCentrifugalViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
