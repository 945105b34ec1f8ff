/*
 * Pairs a WPF square user control with a view model that hands its width and stacked height to the
 * machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generic;

public partial class Square : UserControl
{
    public Square()
    {
        this.InitializeComponent();
    }
}

public class SquareViewModel : MachineComponentViewModel
{
    public const double WIDTH = 101;
    public const double SENSOR_DOWN_HEIGHT = 20;
    public const double WHITE_SPACE = 4;
    public const double COMPONENT_HEIGHT = 94;
    /// <summary>
    /// Lower sensor area, gap and body: 20 + 4 + 94 = 118.
    /// </summary>
    public const double HEIGHT = SENSOR_DOWN_HEIGHT + WHITE_SPACE + COMPONENT_HEIGHT;
    /// <summary>
    /// This is half the body height, 47, rather than half of HEIGHT.
    /// </summary>
    public const double CONNECTION_HEIGHT = COMPONENT_HEIGHT / 2;

    public SquareViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
