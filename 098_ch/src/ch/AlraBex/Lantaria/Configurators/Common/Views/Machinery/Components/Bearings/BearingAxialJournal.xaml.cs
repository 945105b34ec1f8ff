using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Bearings;

public partial class BearingAxialJournal : UserControl
{
    public BearingAxialJournal()
    {
        InitializeComponent();
    }
}

public class BearingAxialJournalViewModel : BearingViewModel
{
    public const double WIDTH = 66.0;
    public const double SENSOR_UP_HEIGHT = 180.0;
    public const double SENSOR_DOWN_HEIGHT = 20.0;
    public const double WHITE_SPACE = 4.0;
    public const double COMPONENT_HEIGHT = 80.0 - WHITE_SPACE;
    /// <summary>
    /// 284 = 180 sensor-up + (76 component + 4) + 20 sensor-down + 4. HEIGHT is a literal, so
    /// update it when any part changes.
    /// </summary>
    public const double HEIGHT = 284.0;
    /// <summary>
    /// Equals SENSOR_UP_HEIGHT + WHITE_SPACE + COMPONENT_HEIGHT / 2: 180 + 4 + 38 = 222.
    /// </summary>
    public const double CONNECTION_HEIGHT = 222.0;

    public BearingAxialJournalViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }


    // Bearings are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the bearings is simplified to a 2D shape.
}
