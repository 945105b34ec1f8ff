/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks
{
    public partial class GenericSensorOkCheckView : UserControl
    {
        #region Constructors

        public GenericSensorOkCheckView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
