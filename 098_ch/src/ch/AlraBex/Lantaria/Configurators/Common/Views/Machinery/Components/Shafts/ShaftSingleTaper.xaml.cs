/*
 * Links the single taper's WPF control, which only loads its XAML, to a view model passing
 * MachineComponentWithTopBottomPartViewModel a fixed size and one processing block type each for
 * the top and bottom parts.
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
	/// Логика взаимодействия для ShaftSingleTaper.xaml
	/// </summary>
	public partial class ShaftSingleTaper : UserControl
	{
		public ShaftSingleTaper()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="ShaftSingleTaper"/>.
	/// </summary>
	public class ShaftSingleTaperViewModel : MachineComponentWithTopBottomPartViewModel
	{
		/// <summary>
		/// One unit narrower than the dual taper's 53, with the same 100.245 height.
		/// </summary>
		public const double WIDTH = 52d;
		public const double HEIGHT = 100.245;
		/// <summary>
		/// Differential single taper block on top, rotor single taper block below, shared across
		/// instances.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock, };
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = new[] { ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock, };

		public ShaftSingleTaperViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
