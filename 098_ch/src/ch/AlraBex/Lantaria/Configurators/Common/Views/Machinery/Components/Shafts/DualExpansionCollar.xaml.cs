/*
 * Pairs a WPF user control, whose constructor only loads its XAML, with a view model that adds no
 * logic and hands MachineComponentWithTopBottomPartViewModel a fixed size plus the processing
 * block node types allowed for the component's top part and for its bottom part.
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
	/// Логика взаимодействия для DualExpansionCollar.xaml
	/// </summary>
	public partial class DualExpansionCollar : UserControl
	{
		public DualExpansionCollar()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="DualExpansionCollar"/>.
	/// </summary>
	public class DualExpansionCollarViewModel : MachineComponentWithTopBottomPartViewModel
	{
		public const double WIDTH = 78.0;
		public const double HEIGHT = 100.245;
		/// <summary>
		/// Shared by all instances; the top part lists the dual and the single differential collar
		/// blocks, while the bottom part below lists the dual and the single rotor ones.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock, ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, };
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = new[] { ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock, ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, };

		public DualExpansionCollarViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
