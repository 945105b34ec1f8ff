/*
 * Shows read-only sampling details of an XMC frequency-domain processing block. Bind stores the
 * block and binds its sampling mode and bandwidth to two watchers, both raising OnSamplingChanged;
 * it binds its speed reference and resolution straight to text boxes. OnSamplingChanged rebuilds
 * the mode and bandwidth text from the stored block, so Bind must come before any change notice.
 * Unbind detaches everything in reverse order and clears the block.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public partial class XmcSamplingSettingsRemainder : System.Windows.Forms.UserControl
    {
        private IXmcFrequencyDomainProcessingBlock m_processingBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcSamplingSettingsRemainder"/> class.
        /// </summary>
        public XmcSamplingSettingsRemainder()
        {
            InitializeComponent();
        }

        /// <summary>Gets or sets a value indicating whether the resolution value should be displayed.</summary>
        /// <remarks>Only some XMC versions support it.</remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowResolution
        {
            get { return m_txtResolution.Visible; }

            set
            {
                // Caption and value are toggled together, so the right column never shows a label
                // without its box.
                m_txtResolution.Visible = value;
                m_lblResolution.Visible = value;
            }
        }

        public void Bind(IXmcFrequencyDomainProcessingBlock processingBlock)
        {
            m_processingBlock = processingBlock;

            // nameof yields only the last identifier, so the binder receives "Mode" and
            // "Bandwidth" here; the watchers' ValueChanged handlers are wired in
            // InitializeComponent.
            Binder.Bind(m_processingBlock, nameof(m_processingBlock.SamplingSettings.Mode), m_samplingModeWatcher, true);
            Binder.Bind(m_processingBlock, nameof(m_processingBlock.SamplingSettings.Bandwidth), m_bandwidthWatcher, true);
            Binder.Bind(m_processingBlock, nameof(XmcDynamicProcessingBlock.SpeedReference), m_txtReferenceSpeed, true);
            Binder.Bind(m_processingBlock, nameof(m_processingBlock.Resolution), m_txtResolution, true);
        }

        public void Unbind()
        {
            // With no stored block, a repeated Unbind or one before Bind does nothing.
            if (m_processingBlock != null)
            {
                Binder.Unbind(m_processingBlock, nameof(m_processingBlock.Resolution), m_txtResolution);
                Binder.Unbind(m_processingBlock, nameof(XmcDynamicProcessingBlock.SpeedReference), m_txtReferenceSpeed);
                Binder.Unbind(m_processingBlock, nameof(m_processingBlock.SamplingSettings.Bandwidth), m_bandwidthWatcher);
                Binder.Unbind(m_processingBlock, nameof(m_processingBlock.SamplingSettings.Mode), m_samplingModeWatcher);

                // The watchers are detached above before the block is cleared, since
                // OnSamplingChanged reads it.
                m_processingBlock = null;
            }
        }

        private void OnSamplingChanged(IBindable sender, BindableValueChangedArgs args)
        {
            m_txtSamplingMode.Text = m_processingBlock.SamplingSettings.Mode.ToLocalizedString();

            // The unit follows the mode: a bandwidth of 50 shows in hertz under FixedFrequency but
            // in orders under OrderTracked; any other mode throws NotSupportedException.
            switch (m_processingBlock.SamplingSettings.Mode)
            {
                case SamplingMode.FixedFrequency:
                    m_txtBandwidth.Text = new PhysicalValue(m_processingBlock.SamplingSettings.Bandwidth, SystemUnitsProvider.Units.Hertz, true).ToString();

                    break;

                case SamplingMode.OrderTracked:
                    m_txtBandwidth.Text = new PhysicalValue(m_processingBlock.SamplingSettings.Bandwidth, SystemUnitsProvider.Units.Orders, true).ToString();

                    break;

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
