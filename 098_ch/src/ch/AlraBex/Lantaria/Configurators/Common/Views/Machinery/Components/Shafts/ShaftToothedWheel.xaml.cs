/*
 * Code-behind for the toothed wheel control; the constructor only loads its XAML, and no view
 * model is defined here.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
	/// <summary>
	/// Логика взаимодействия для ShaftToothedWheel.xaml
	/// </summary>
	public partial class ShaftToothedWheel : UserControl
	{
		public ShaftToothedWheel()
		{
			InitializeComponent();
		}
	}
}
