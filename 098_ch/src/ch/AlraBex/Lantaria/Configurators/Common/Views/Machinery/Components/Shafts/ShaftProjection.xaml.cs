/*
 * Code-behind for the shaft projection control; the constructor only loads its XAML, with no view
 * model here.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для ShaftProjection.xaml
	/// </summary>
	public partial class ShaftProjection : UserControl
	{
		public ShaftProjection()
		{
			InitializeComponent();
		}
	}
}
