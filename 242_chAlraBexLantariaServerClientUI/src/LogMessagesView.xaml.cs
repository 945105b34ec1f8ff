using System.Windows;
using DevExpress.Xpf.Grid;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Interaction logic for LogMessagesView.xaml
    /// </summary>
    public partial class LogMessagesView
    {
        /// <summary>
        /// Builds the XAML-defined log grid, whose columns bind to LoggingEventViewModel
        /// properties.
        /// </summary>
        public LogMessagesView()
        {
            InitializeComponent();
        }
    }
}
