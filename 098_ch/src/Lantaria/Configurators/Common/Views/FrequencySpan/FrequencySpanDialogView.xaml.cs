/*
 * Code-behind for a themed dialog window; its constructor only loads the markup-defined layout
 * through InitializeComponent.
 */
using DevExpress.Xpf.Core;

namespace Lantaria.Configurators.Common.Views.FrequencySpan
{
    /// <summary>
    /// Interaction logic for FrequencySpanDialogView.xaml
    /// </summary>
    public partial class FrequencySpanDialogView : ThemedWindow
    {
        #region Constructor
        public FrequencySpanDialogView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
