/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
    public partial class GenericMachineComponentPropertiesView : UserControl
    {
        #region Constructors

        public GenericMachineComponentPropertiesView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
