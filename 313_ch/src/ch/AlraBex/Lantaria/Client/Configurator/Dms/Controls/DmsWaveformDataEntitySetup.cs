/*
 * Lets the user edit one waveform's name, point count and state inside a configurator form.
 * Initialize must run before RegisterControls, because it stores the property names that
 * RegisterControls hands to the controls manager along with each editor.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsWaveformDataEntitySetup : System.Windows.Forms.UserControl
    {
        public DmsWaveformDataEntitySetup()
        {
            InitializeComponent();

            // Items are FFT line counts, but each is displayed as its point count: the value times
            // 2.56, rounded. For example, 400 lines shows as "1024".
            m_cbxPointCount.Initialize<int>(v => string.Format("{0}", (int)Math.Round(v * 2.56f)));
        }

        public void Initialize(int[] possibleFftLineCount, string waveformNamePropertyName, string fftLineCountPropertyName, string waveformIsDisabledPropertyName)
        {
            m_cbxPointCount.SetItems(possibleFftLineCount);
            m_waveformNamePropertyNam = waveformNamePropertyName;
            m_fftLineCountPropertyName = fftLineCountPropertyName;
            m_waveformIsDisabledPropertyName = waveformIsDisabledPropertyName;
        }

        public void RegisterControls(IControlsManager controlsManager)
        {
            controlsManager.RegisterControl(m_txtWaveformOutputName, m_waveformNamePropertyNam);
            controlsManager.RegisterControl(m_cbxPointCount, m_fftLineCountPropertyName);
            // Of the three editors, only the state box is registered with the Service and Admin
            // roles.
            controlsManager.RegisterControl(m_edbWaveformState, m_waveformIsDisabledPropertyName, LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }
    }
}
