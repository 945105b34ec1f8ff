/*
 * Connects the pendulum's WPF control, which only loads its XAML, to a view model that hands
 * MachineComponentWithTopBottomPartViewModel a fixed size and one processing block type for each
 * of the top and bottom parts.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для ExpansionPendulum.xaml
	/// </summary>
	public partial class ExpansionPendulum : UserControl
	{
		public ExpansionPendulum()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="ExpansionPendulum"/>.
	/// </summary>
	public class ExpansionPendulumViewModel : MachineComponentWithTopBottomPartViewModel
	{
		/// <summary>
		/// At 32 by 160.245 this view is narrower and taller than the 78 by 100.245 collars in the
		/// same folder.
		/// </summary>
		public const double WIDTH = 32.0;
		public const double HEIGHT = 160.245d;
		/// <summary>
		/// One differential block on top and one rotor block below.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock, };
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = new[] { ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock, };

		public ExpansionPendulumViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
