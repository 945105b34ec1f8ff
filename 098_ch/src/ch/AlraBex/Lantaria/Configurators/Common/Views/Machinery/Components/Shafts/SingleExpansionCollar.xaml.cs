/*
 * Pairs the single expansion collar's WPF control with a view model that gives
 * MachineComponentWithTopBottomPartViewModel a fixed size and the processing block types allowed
 * on the top and bottom parts; the control itself only loads its XAML.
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
	/// Логика взаимодействия для SingleExpansionCollar.xaml
	/// </summary>
	public partial class SingleExpansionCollar : UserControl
	{
		public SingleExpansionCollar()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="SingleExpansionCollar"/>.
	/// </summary>
	public class SingleExpansionCollarViewModel : MachineComponentWithTopBottomPartViewModel
	{
		/// <summary>
		/// 51 wide against 78 for the dual collar, with the same 100.245 height.
		/// </summary>
		public const double WIDTH = 51.0d;
		public const double HEIGHT = 100.245;
		/// <summary>
		/// The top part accepts two block types, a differential expansion collar and a rotor
		/// position collar, while the bottom part accepts just the rotor expansion collar.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock, };
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = new[] { ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, };

		public SingleExpansionCollarViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
