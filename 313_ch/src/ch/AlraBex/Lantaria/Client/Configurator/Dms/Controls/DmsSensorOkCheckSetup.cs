/*
 * Edits the lower and upper limits and the delay of an input channel's sensor OK check. Both limit
 * boxes take their physical quantity from the channel's signal transmission mode. Bind sets that
 * quantity and attaches a binding watcher to SignalTransmissionMode, so OnInputChannelChanged can
 * recompute it when the mode changes. Unbind detaches the watcher and resets both quantities to
 * null.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    /// <summary>
    /// Control to set up the sensor OK check limits and delay of an input channel.
    /// </summary>
    public partial class DmsSensorOkCheckSetup : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Channel set by Bind and read by OnInputChannelChanged; null means nothing is bound.
        /// </summary>
        private DmsXtranInputChannel m_inputChannel;

        #endregion Private Fields

        public DmsSensorOkCheckSetup()
        {
            InitializeComponent();
        }

        #region Public Methods

        public void RegisterControls(IControlsManager controlsManager, Type type)
        {
            // Both limits are registered read-write for the Master role, while the delay uses the
            // shorter overload with no type, binding type or role.
            controlsManager.RegisterControl(
                m_pvbUpperLimit, "UpperLimit", type,
                BindingType.ReadWrite,
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Master);

            controlsManager.RegisterControl(
                m_pvbLowerLimit, "LowerLimit", type,
                BindingType.ReadWrite,
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Master);

            controlsManager.RegisterControl(m_dbxDelay, "DelayBeforeChecking");
        }

        public void Bind(DmsXtranInputChannel inputChannel)
        {
            m_inputChannel = inputChannel;
            // A null channel throws NullReferenceException here, because the mode is read without
            // a check.
            var modeQuantity = m_inputChannel.SignalTransmissionMode.GetPhysicalQuantity();
            m_pvbLowerLimit.PhysicalQuantity = modeQuantity;
            m_pvbUpperLimit.PhysicalQuantity = modeQuantity;

            // The watcher's ValueChanged handler is OnInputChannelChanged, wired in
            // InitializeComponent.
            Binder.Bind(m_inputChannel, nameof(DmsXtranInputChannel.SignalTransmissionMode), m_inputChannel.GetType(), m_signalTransmissionModeWatcher, true);
        }

        public void Unbind(DmsXtranInputChannel processingBlock)
        {
            // This must follow Bind, since it detaches through the stored channel; with nothing
            // bound, m_inputChannel.GetType() throws NullReferenceException.
            Binder.Unbind(m_inputChannel, nameof(DmsXtranInputChannel.SignalTransmissionMode), m_inputChannel.GetType(), m_signalTransmissionModeWatcher);
            m_pvbLowerLimit.PhysicalQuantity = null;
            m_pvbUpperLimit.PhysicalQuantity = null;
            m_inputChannel = null;
        }

        #endregion Public Methods

        #region Private Methods

        private void OnInputChannelChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The limit boxes get the current mode's quantity again, or are reset to null when no
            // channel is bound.
            if (m_inputChannel != null)
            {
                var modeQuantity = m_inputChannel.SignalTransmissionMode.GetPhysicalQuantity();
                m_pvbLowerLimit.PhysicalQuantity = modeQuantity;
                m_pvbUpperLimit.PhysicalQuantity = modeQuantity;
            }
            else
            {
                m_pvbLowerLimit.PhysicalQuantity = null;
                m_pvbUpperLimit.PhysicalQuantity = null;
            }
        }

        #endregion Private Methods
    }
}
