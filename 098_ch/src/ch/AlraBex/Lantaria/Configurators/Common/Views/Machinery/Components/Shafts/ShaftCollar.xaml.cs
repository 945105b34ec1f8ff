/*
 * Couples the collar's WPF control with a view model built on MachineComponentViewModel, which
 * takes only a size and the connection mappings, with no top or bottom processing lists.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для ShaftCollar.xaml
	/// </summary>
	public partial class ShaftCollar : UserControl
	{
		public ShaftCollar()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="ShaftCollar"/>.
	/// </summary>
	public class ShaftCollarViewModel : MachineComponentViewModel
	{
		public const double WIDTH = 24;
		public const double SENSOR_OFFSET = 22.0;
		public const double COMPONENT_HEIGHT = 64.0;
		/// <summary>
		/// Component body plus sensor offset: 64 + 22 = 86, the height handed to the base.
		/// </summary>
		public const double HEIGHT = COMPONENT_HEIGHT + SENSOR_OFFSET;
		/// <summary>
		/// Exposed as a public constant and not passed to the base constructor.
		/// </summary>
		public const double CONNECTION_HEIGHT = 54.0;

		public ShaftCollarViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
		{
		}
	}
}
