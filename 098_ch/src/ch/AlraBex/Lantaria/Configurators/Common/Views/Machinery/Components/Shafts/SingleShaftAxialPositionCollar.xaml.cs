/*
 * Ties the axial position collar's WPF control to a MachineComponentViewModel subclass that,
 * besides its fixed size, picks out the component's single sensor point at construction and
 * exposes it as a property.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для SingleShaftAxialPositionCollar.xaml
	/// </summary>
	public partial class SingleShaftAxialPositionCollar : UserControl
	{
		public SingleShaftAxialPositionCollar()
		{
			InitializeComponent();
		}
	}

	/// <summary>
	/// View-модель для <see cref="SingleShaftAxialPositionCollar"/>.
	/// </summary>
	public class SingleShaftAxialPositionCollarViewModel : MachineComponentViewModel
	{
		public const double WIDTH = 47.0;
		public const double HEIGHT = 64.0;
		public const double CONNECTION_HEIGHT = 32.0;

		/// <summary>
		/// Held in the base's GetValue/SetValue store; within this class only the constructor sets
		/// it.
		/// </summary>
		public ISingleSensorPoint SensorPoint
		{
			get => GetValue<ISingleSensorPoint>();
			private set => SetValue(value);
		}

		public SingleShaftAxialPositionCollarViewModel(
			DescribedMachineComponent machineComponent,
			ConnectionDescriptorMappings connectionDescriptorMappings
			)
			: base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
		{
			// Flattens the points of every point location, keeps those that are ISingleSensorPoint
			// and takes the first; First throws InvalidOperationException when there is none.
			this.SensorPoint = machineComponent.PointLocations.SelectMany(l => l.Points).OfType<ISingleSensorPoint>().First();
		}
	}
}
