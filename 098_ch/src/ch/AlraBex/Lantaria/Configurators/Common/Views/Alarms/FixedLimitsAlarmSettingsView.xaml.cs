/*
 * Code-behind for the themed window that shows the fixed-limits alarm settings; its constructor
 * only loads the XAML layout.
 */
using DevExpress.Xpf.Core;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
    /// <summary>
    /// Interaktionslogik für FixedLimitsAlarmSettingsView.xaml
    /// </summary>
    public partial class FixedLimitsAlarmSettingsView : ThemedWindow
    {
        public FixedLimitsAlarmSettingsView()
        {
            InitializeComponent();
        }
    }
}
