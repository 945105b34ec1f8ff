/*
 * Pairs the notch's WPF control with a MachineComponentViewModel subclass that supplies a size
 * built from stacked vertical pieces and the connection mappings, with no top or bottom processing
 * lists.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для ShaftNotch.xaml
	/// </summary>
	public partial class ShaftNotch : UserControl
	{
		public ShaftNotch()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="ShaftNotch"/>.
	/// </summary>
	public class ShaftNotchViewModel : MachineComponentViewModel
	{
		public const double WIDTH = 24d;
		public const double SENSOR_OFFSET = 20.0;
		public const double WHITE_SPACE = 11.0;
		public const double COMPONENT_HEIGHT = 16;
		/// <summary>
		/// Body, gap and sensor offset stacked: 16 + 11 + 20 = 47.
		/// </summary>
		public const double HEIGHT = COMPONENT_HEIGHT + WHITE_SPACE + SENSOR_OFFSET;
		/// <summary>
		/// Exposed publicly and not passed to the base; 39 sits within the 47 total height.
		/// </summary>
		public const double CONNECTION_HEIGHT = 39.0;

		public ShaftNotchViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
		{
		}
	}
}
