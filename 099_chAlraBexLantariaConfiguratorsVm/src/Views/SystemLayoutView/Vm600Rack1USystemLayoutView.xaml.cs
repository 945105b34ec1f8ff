/*
 * Host control for the rack layout. Its code-behind only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    /// <summary>
    /// Exposes the Vm600Rack1U.
    /// Stores it's components
    /// </summary>
    public partial class Vm600Rack1USystemLayoutView : UserControl
    {
        #region Ctor

        public Vm600Rack1USystemLayoutView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
