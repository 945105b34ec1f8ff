using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Interaction logic for OpenedStreamView.xaml
    /// </summary>
    public partial class OpenedStreamView : UserControl
    {
        #region Constructor / Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenedStreamView"/> class.
        /// </summary>
        public OpenedStreamView()
        {
            // No used field: necessary for WPF module auto loading feature.
            this.InitializeComponent();
        }

        #endregion
    }
}
