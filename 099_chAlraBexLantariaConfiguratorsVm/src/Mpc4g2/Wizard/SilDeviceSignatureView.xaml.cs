/*
 * Code-behind for the SIL signature view that only loads its XAML through InitializeComponent.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    public partial class Mpc4g2SilDeviceSignatureView
    {
        public Mpc4g2SilDeviceSignatureView()
        {
            InitializeComponent();
        }
    }
}
