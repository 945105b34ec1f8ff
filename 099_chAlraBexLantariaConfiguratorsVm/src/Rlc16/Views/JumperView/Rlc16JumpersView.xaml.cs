/*
 * Pairs the RLC16 jumper user control, whose code-behind only loads its XAML, with a view model
 * that exposes how each jumper of a device is used.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.JumperView
{
	/// <summary>
	/// Interaktionslogik für Rlc16JumpersView.xaml
	/// </summary>
	public partial class Rlc16JumpersView :UserControl
	{
		public Rlc16JumpersView()
		{
			InitializeComponent();
		}
	}

	public class Rlc16JumpersViewModel :LantariaViewModel
	{

		public Dictionary< Jumper, JumperUsage > JumperUsages
        {
            get => GetValue< Dictionary< Jumper, JumperUsage > >( "JumperUsages" );
			set => SetValue( value, "JumperUsages" );
		}

		public Rlc16JumpersViewModel( Rlc16Device device )
		{
			// Looks up this device's entry among the rack's system bus device usages and keeps its
			// jumper dictionary; the lookup runs only once, at construction.
			JumperUsages = BusAgent.GetDeviceUsage( device.Rack.SystemBusUsage.DeviceUsages,
				device ).JumperUsages;
		}
	}
}
