namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    /// <summary>
    /// This class represents image for error icon.
    /// </summary>
    public partial class LantariaErrorImage : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shows only its designer-set background image at 16 by 16 pixels on a transparent
        /// background; it has no behaviour of its own.
        /// </summary>
        public LantariaErrorImage()
        {
            InitializeComponent();
        }
    }
}
