using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Interaction logic for StatusView.xaml.
    /// </summary>
    public partial class StatusView : UserControl
    {
        #region Constructor / Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusView"/> class.
        /// </summary>
        public StatusView()
        {
            // No used field: necessary for WPF module auto loading feature.
            this.InitializeComponent();
        }

        #endregion
    }
}
