/*
 * Same shape as the dual expansion collar view: the control only loads its XAML, and the view
 * model passes the base a fixed 78 by 100.245 size, two top-part processing block types and no
 * bottom-part ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для DualShaftAxialPositionCollar.xaml
	/// </summary>
	public partial class DualShaftAxialPositionCollar : UserControl
	{
		public DualShaftAxialPositionCollar()
		{
			InitializeComponent();
		}
	}


	/// <summary>
	/// View-модель для <see cref="DualShaftAxialPositionCollar"/>.
	/// </summary>
	public class DualShaftAxialPositionCollarViewModel : MachineComponentWithTopBottomPartViewModel
	{
		public const double WIDTH = 78.0;
		public const double HEIGHT = 100.245;
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSING_FOR_TOP_PART = new[] { ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock, ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock, };
		/// <summary>
		/// An empty sequence instead of null, so the base still receives a valid enumerable and
		/// this component offers processing blocks on its top part alone.
		/// </summary>
		public static readonly IEnumerable<ConfigurationNodeType> PROCESSINGS_FOR_BOTTOM_PART = Enumerable.Empty<ConfigurationNodeType>();

		public DualShaftAxialPositionCollarViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, PROCESSING_FOR_TOP_PART, PROCESSINGS_FOR_BOTTOM_PART)
		{
		}
	}
}
