/*
 * Edits one tacho processing block and keeps two derived displays, the tacho ratio and the pulses
 * per revolution, in step with what it binds. The constructor sets how the input channel combo
 * labels its items. BindParameters fills that combo before the base binding runs. RegisterControls
 * ties each editor to a graph node property and a role, and adds listeners on the divider,
 * multiplier and input channel. Each listener rereads the bound processing block and recomputes
 * the derived text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public partial class DmsXtranTachoProcessingBlockPane : ParameterBasePane
    {
        #region Constructors

        public DmsXtranTachoProcessingBlockPane()
        {
            InitializeComponent();

            // Each channel is shown as its parent's name, the path separator and its own name.
            m_cbxTachoInputChannel.Initialize<DmsXtranTachoInputChannel>(
                c => { return c.Parent.Name + global::ch.AlraBex.Lantaria.Constants.PathSeparator + c.Name; });
        }

        #endregion

        #region Implemented abstract members of ParameterBasePane

        protected override void BindParameters()
        {
            var processingBlock = GetObject<DmsXtranTachoProcessingBlock>();

            // The candidate channels are loaded before base.BindParameters, so the combo already
            // holds its items when values are bound.
            PopulateCbxTachoInputChannel(processingBlock);

            base.BindParameters();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, ConfigurationNodeGraphNode.NAME, LantariaRole.Service);
            ControlsManager.RegisterControl(m_txtDescription, ConfigurationNodeGraphNode.DESCRIPTION, LantariaRole.Service);
            // Only the state editor also accepts the Admin role; every other editor is registered
            // for Service alone.
            ControlsManager.RegisterControl(m_edbState, nameof(DmsXtranTachoProcessingBlock.IsDisabled), LantariaRole.Service, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxTachoInputChannel, DmsXtranTachoProcessingBlockGraphNode.INPUT_CHANNEL, LantariaRole.Service);
            ControlsManager.RegisterControl(m_ntxtGearBoxDivider, DmsXtranTachoProcessingBlockGraphNode.TACHO_RATIO_DIVIDER, LantariaRole.Service);
            ControlsManager.RegisterControl(m_ntxtGearBoxMultiplier, DmsXtranTachoProcessingBlockGraphNode.TACHO_RATIO_MULTIPLIER, LantariaRole.Service);

            // These listeners only trigger recomputation; the editing itself goes through the
            // controls registered above.
            ControlsManager.RegisterBindingConsumer(
                new BindingListener<int>(OnTachoRatioDividerChanged),
                DmsXtranTachoProcessingBlockGraphNode.TACHO_RATIO_DIVIDER
                );

            ControlsManager.RegisterBindingConsumer(
                new BindingListener<int>(OnTachoRatioMultiplierChanged),
                DmsXtranTachoProcessingBlockGraphNode.TACHO_RATIO_MULTIPLIER
                );

            ControlsManager.RegisterBindingConsumer(
                new BindingListener<DmsXtranTachoInputChannel>(OnTachoInputChannelChanged),
                DmsXtranTachoProcessingBlockGraphNode.INPUT_CHANNEL
                );
        }

        #endregion

        #region Methods

        private void PopulateCbxTachoInputChannel(DmsXtranTachoProcessingBlock processingBlock)
        {
            var tachoInputChannels = new List<DmsXtranTachoInputChannel>();
            // Channels are gathered from every Xtran module in the block's measurement block, in
            // module order and then channel order.
            processingBlock.Module.MeasurementBlock.Modules.OfType<DmsXtranModule>().ForEach(
                m =>
                {
                    m.InputChannels.OfType<DmsXtranTachoInputChannel>().ForEach(
                        i =>
                        {
                            tachoInputChannels.Add(i);
                        }
                    );
                }
            );
            m_cbxTachoInputChannel.SetItems(tachoInputChannels);
        }

        private void UpdateTachoRatio()
        {
            var processingBlock = GetObject<DmsXtranTachoProcessingBlock>();
            try
            {
                // The float cast makes the division fractional, e.g. multiplier 3 and divider 2
                // give 1.5 rather than 1.
                var ratio = (float)processingBlock.TachoRatioMultiplier / processingBlock.TachoRatioDivider;
                m_ntxtTachoRatioResult.Text = ratio.ToString(LantariaCultureInfo.CurrentCulture);

                // With no channel, the pulses field keeps its previous text; its row is hidden by
                // OnTachoInputChannelChanged.
                if (processingBlock.InputChannel != null)
                {
                    // Example: ratio 1.5 and a channel with 60 pulses per revolution shows 90.
                    m_ntxtTachoPulsePerRevResult.Text =
                        (ratio * processingBlock.InputChannel.PulsesPerRevolution).ToString(LantariaCultureInfo.CurrentCulture);
                }
            }
            catch (DivideByZeroException)
            {
                // Only the ratio field gets the message; the pulses field is left as it was.
                m_ntxtTachoRatioResult.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InvalidInput;
            }
            catch (ArgumentOutOfRangeException)
            {
                m_ntxtTachoRatioResult.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.InvalidInput;
            }
        }

        private void UpdateTachoPulsePerRevolutionVisibility(bool visibility)
        {
            m_tlpPulsePerRevolution.Visible = visibility;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The new value is ignored; UpdateTachoRatio reads both factors from the bound processing
        /// block.
        /// </summary>
        private void OnTachoRatioDividerChanged(int value)
        {
            UpdateTachoRatio();
        }

        private void OnTachoRatioMultiplierChanged(int value)
        {
            UpdateTachoRatio();
        }

        private void OnTachoInputChannelChanged(DmsXtranTachoInputChannel value)
        {
            var processingBlock = GetObject<DmsXtranTachoProcessingBlock>();

            // The pulses row is shown only while a channel is set, and this runs before the ratio
            // is recomputed.
            UpdateTachoPulsePerRevolutionVisibility(processingBlock.InputChannel != null);
            UpdateTachoRatio();
        }

        #endregion
    }
}
