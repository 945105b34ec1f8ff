/*
 * Code-behind for the themed DevExpress window of the single channel selector; its constructor
 * only loads the XAML.
 */
using DevExpress.Xpf.Core;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.ChainSelector
{
    public partial class SingleChannelSelectorView : ThemedWindow
    {
        #region Constructor

        public SingleChannelSelectorView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
