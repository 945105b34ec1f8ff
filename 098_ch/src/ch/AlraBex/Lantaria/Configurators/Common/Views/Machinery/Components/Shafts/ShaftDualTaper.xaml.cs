/*
 * Binds the dual taper's WPF control, whose constructor only loads its XAML, to a view model that
 * gives MachineComponentWithTopBottomPartViewModel a fixed size and one processing block type each
 * for the top and bottom parts.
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
	/// Логика взаимодействия для ShaftDualTaper.xaml
	/// </summary>
	public partial class ShaftDualTaper : UserControl
	{
		public ShaftDualTaper()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="ShaftDualTaper"/>.
	/// </summary>
	public class ShaftDualTaperViewModel : MachineComponentWithTopBottomPartViewModel
	{
		/// <summary>
		/// One unit wider than the single taper's 52; the height 100.245 matches the collar views.
		/// </summary>
		public const double WIDTH = 53d;
		public const double HEIGHT = 100.245;
		/// <summary>
		/// Differential dual taper block on top, rotor dual taper block below; both arrays are
		/// static and shared by every instance.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock, };
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = new[] { ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock, };

		public ShaftDualTaperViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
