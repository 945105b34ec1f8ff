/*
 * Provides the settings pane for one dynamic processing block of a card. The constructor fills the
 * fixed choice lists and sets up the static buffer rows once. BindParameters first fills the
 * block-specific lists and corrects the bandwidth, then connects each control and watcher to a
 * property path; UnbindParameters disconnects them in roughly the reverse order. A watcher on the
 * sampling mode swaps which bandwidth editor is visible and bound, and resets the bandwidth to
 * that mode's default. The m_isBinding flag keeps that reset from running while the pane is being
 * bound or unbound.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Winform.Controls;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    /// <summary>
    /// Pane for editing an XmcDynamicProcessingBlock; ToolboxItem(false) keeps it out of the
    /// designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class DynamicProcessingBlockPane : ParameterBasePane
    {
        /// <summary>
        /// Bandwidth written when the mode switches to fixed frequency, or when a stored
        /// fixed-frequency bandwidth falls outside the allowed range.
        /// </summary>
        private const float DEFAULT_FIXEDFREQUENCY_BANDWIDTH = 1000F;
        /// <summary>
        /// Bandwidth written when the mode switches to order tracking, or when the stored value is
        /// not one of the allowed order-tracked bandwidths.
        /// </summary>
        private const float DEFAULT_ORDERTRACKED_BANDWIDTH = 25f;

        /// <summary>
        /// True while BindParameters or UnbindParameters runs, so OnSamplingModeChanged, which
        /// fires as the mode watcher is bound, only refreshes the unit label and editor visibility
        /// and leaves the stored bandwidth alone.
        /// </summary>
        private bool m_isBinding;

        private NUIPanel m_pnlBack;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private NTreeList m_tblMeasurementModes;
        private System.Windows.Forms.TableLayoutPanel m_tableSampling;
        private NGroupBox m_grpSampling;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblInputChannel;
        private LantariaComboBox m_cbxInputChannel;
        private System.Windows.Forms.Label m_lblMeasurementMode;
        private System.Windows.Forms.Label m_lblSamplingMode;
        private System.Windows.Forms.Label m_lblBandwidth;
        private System.Windows.Forms.Label m_lblReferenceSpeed;
        private LantariaComboBox m_cbxReferenceSpeed;
        private System.Windows.Forms.Label m_lblBandwidthUnit;
        /// <summary>
        /// Free numeric editor for the bandwidth in fixed-frequency mode; at any time only this one
        /// or m_cbxBandwidth is bound to the bandwidth, chosen by the current mode.
        /// </summary>
        private LantariaNumericTextBox m_ntxtBandwidth;
        private LantariaComboBox m_cbxSamplingMode;
        /// <summary>
        /// Read-only watcher on SamplingSettings.Mode whose ValueChanged drives
        /// OnSamplingModeChanged.
        /// </summary>
        private BindingWatcher m_samplingModeWatcher;
        /// <summary>
        /// Localized texts looked up by key: the resolution format, the no-filter text, the
        /// no-processing text and the not-available text.
        /// </summary>
        private StringList m_stringList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_pnlBandwidth;
        /// <summary>
        /// Drop-down editor for the bandwidth in order-tracked mode, limited to
        /// XmcSamplingSettings.AllowedOrderTrackedBandwidths.
        /// </summary>
        private LantariaComboBox m_cbxBandwidth;
        /// <summary>
        /// Two rows for the card's static data buffers, 100 ms and 1 s, set up once in the
        /// constructor because their rates do not depend on the block.
        /// </summary>
        private XmcCardBufferSetup m_staticDataBufferSetup;
        /// <summary>
        /// Three rows for this block's dynamic data buffers, rebuilt on each bind because the first
        /// row's rate comes from the block.
        /// </summary>
        private XmcCardBufferSetup m_dynamicDataBufferSetup;
        private System.Windows.Forms.Label m_lblDynamicDataCardBuffer;
        private System.Windows.Forms.Label m_lblStaticDataCardBuffer;
        private BindingWatcher m_firstStaticDataBufferLengthWatcher;
        private BindingWatcher m_secondStaticDataBufferLengthWatcher;
        private System.Windows.Forms.TableLayoutPanel m_tableBandwidth;
        private System.Windows.Forms.Label m_lblState;
        private LantariaEnabledDisabledBox m_bxState;
        private System.Windows.Forms.Label m_lblHighPassCutOff;
        private LantariaComboBox m_cbxHighPassCutOff;
        private XmcSensorOkCheckSetup m_sensorOkCheckSetup;
        /// <summary>
        /// Read-only watcher on InputChannel whose ValueChanged drives OnInputChannelChanged.
        /// </summary>
        private BindingWatcher m_inputChannelWatcher;
        private System.Windows.Forms.Label m_lblBlockId;
        /// <summary>
        /// Block id box: its enabled state follows UseAutoUserId, and it shows AutoUserId read-only
        /// or the editable CustomUserId.
        /// </summary>
        private LantariaEnablableTextBox m_txtBlockId;
        private System.Windows.Forms.Label m_labelDynamicDataBuffer;
        private XmcDirectDataBufferSetup m_xmcDirectDataBufferSetup;
        /// <summary>
        /// Tooltip that shows the hardware hierarchy of the selected reference speed entity.
        /// </summary>
        private System.Windows.Forms.ToolTip m_tooltip;


        public DynamicProcessingBlockPane()
        {
            // The designer setup must run first, because every step below uses controls that it
            // creates.
            InitializeComponent();

            // Only two sampling modes are offered; the mode switches elsewhere in this class throw
            // NotSupportedException for any other value.
            m_cbxSamplingMode.Populate(new[] { SamplingMode.FixedFrequency, SamplingMode.OrderTracked }, s => s.ToLocalizedString());
            // Bandwidth choices are formatted with the current Lantaria culture, so decimal
            // separators follow the user's settings.
            m_cbxBandwidth.Populate(XmcSamplingSettings.AllowedOrderTrackedBandwidths, f => f.ToString(LantariaCultureInfo.CurrentCulture));
            // GetHighPassCutOffText labels the zero cutoff entry with the localized no-filter text
            // instead of its number.
            m_cbxHighPassCutOff.Populate(XmcDynamicProcessingBlock.AllowedHighPassFilterCutoffFrequencies, GetHighPassCutOffText);

            m_staticDataBufferSetup.Initialize(bufferRowsCount: 2);
            m_staticDataBufferSetup.SetRowUpdateRate(0, TimeSpan.FromMilliseconds(100.0));
            m_staticDataBufferSetup.SetRowUpdateRate(1, TimeSpan.FromSeconds(1.0));
            m_staticDataBufferSetup.SetRowText(0, Properties.Resources.XmcBuffer_Static_100ms_BufferLength);
            m_staticDataBufferSetup.SetRowText(1, Properties.Resources.XmcBuffer_1s_BufferLength);
            // Upper limit passed to the buffer setup control for the static data rows.
            m_staticDataBufferSetup.MaximumAvailable = 1140;

            // Replaces the Maximum of 10000000 set in InitializeComponent, because the constructor
            // runs after it.
            m_xmcDirectDataBufferSetup.Maximum = 15360000;
        }

        /// <summary>
        /// Binds the block that the base class returns through GetObject. Lists are filled and the
        /// bandwidth is corrected before any binding is made, so the bound controls show valid
        /// values from the start.
        /// </summary>
        protected override void BindParameters()
        {
            m_isBinding = true;
            var processing = GetObject<XmcDynamicProcessingBlock>();

            // The combo items must exist before the binder selects the current input channel among
            // them.
            PopulateCbxInputChannel(processing);
            PopulateCbxReferenceSpeed(processing);
            InitializeDynamicDataBufferSetup(processing);
            // Corrects the stored bandwidth before the editor is bound, so the editor never shows
            // an out-of-range or disallowed value.
            NormalizeBandwidth(processing);

            // Binding this watcher raises OnSamplingModeChanged with the current mode; m_isBinding
            // is true here, so the handler only sets the unit label and the visible editor.
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Mode), m_samplingModeWatcher, readOnly: true);

            // Binds the bandwidth to the editor that matches the current mode;
            // OnSamplingModeChanged later moves this binding whenever the mode changes.
            switch (processing.SamplingSettings.Mode)
            {
                case SamplingMode.FixedFrequency:
                    Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_ntxtBandwidth);
                    break;
                case SamplingMode.OrderTracked:
                    Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_cbxBandwidth);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Adds one read-only row each for the principal, auxiliary and direct processing of
            // the block.
            BindMeasurementModes(processing);

            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData100MsBufferLength), m_staticDataBufferSetup.RowsBindables[0]);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData1SBufferLength), m_staticDataBufferSetup.RowsBindables[1]);

            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.DynamicData100MsBufferLength), m_dynamicDataBufferSetup.RowsBindables[0]);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.DynamicData1SBufferLength), m_dynamicDataBufferSetup.RowsBindables[1]);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.DynamicData10SBufferLength), m_dynamicDataBufferSetup.RowsBindables[2]);

            // These watchers observe the same card buffer lengths as the static buffer rows, but
            // read-only.
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData100MsBufferLength), m_firstStaticDataBufferLengthWatcher, readOnly: true);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData1SBufferLength), m_secondStaticDataBufferLengthWatcher, readOnly: true);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.InputChannel), m_inputChannelWatcher, readOnly: true);

            m_sensorOkCheckSetup.Bind(processing);

            m_xmcDirectDataBufferSetup.Bind(processing);

            // The base bindings run before the block id bindings; the id bindings are undone
            // before the base class in UnbindParameters.
            base.BindParameters();
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.UseAutoUserId), m_txtBlockId.EnabledBindableObj);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.AutoUserId), m_txtBlockId.DisabledTextBindableObj, readOnly: true);
            Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.CustomUserId), m_txtBlockId.EnabledTextBindableObj);
            m_isBinding = false;
        }

        /// <summary>
        /// Undoes BindParameters. The base class is unbound first, then m_isBinding is set so that
        /// mode events raised while unbinding do not reset the bandwidth.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            m_isBinding = true;
            var processing = GetObject<XmcDynamicProcessingBlock>();

            m_sensorOkCheckSetup.Unbind(processing);
            m_xmcDirectDataBufferSetup.Unbind();

            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.InputChannel), m_inputChannelWatcher);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData1SBufferLength), m_secondStaticDataBufferLengthWatcher);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData100MsBufferLength), m_firstStaticDataBufferLengthWatcher);

            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.DynamicData10SBufferLength), m_dynamicDataBufferSetup.RowsBindables[2]);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.DynamicData1SBufferLength), m_dynamicDataBufferSetup.RowsBindables[1]);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.DynamicData100MsBufferLength), m_dynamicDataBufferSetup.RowsBindables[0]);

            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData1SBufferLength), m_staticDataBufferSetup.RowsBindables[1]);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.StaticData100MsBufferLength), m_staticDataBufferSetup.RowsBindables[0]);

            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.UseAutoUserId), m_txtBlockId.EnabledBindableObj);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.AutoUserId), m_txtBlockId.DisabledTextBindableObj);
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.CustomUserId), m_txtBlockId.EnabledTextBindableObj);

            UnbindMeasurementModes();

            // The current mode tells which bandwidth editor holds the binding, because
            // BindParameters and OnSamplingModeChanged keep the binding on the editor of the
            // current mode.
            switch (processing.SamplingSettings.Mode)
            {
                case SamplingMode.OrderTracked:
                    Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_cbxBandwidth);
                    break;
                case SamplingMode.FixedFrequency:
                    Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_ntxtBandwidth);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The mode watcher is unbound last, after the bandwidth editor that it selected.
            Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Mode), m_samplingModeWatcher);

            // Emptied here so that the next bind fills them again from the next block's card.
            m_cbxReferenceSpeed.ListBoxItems.Clear();
            m_cbxInputChannel.ListBoxItems.Clear();

            m_isBinding = false;
        }

        protected override void RegisterControls()
        {
            var type = typeof(XmcDynamicProcessingBlock);
            ControlsManager.RegisterControl(m_txtName, nameof(XmcDynamicProcessingBlock.Name), type, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_bxState, nameof(XmcDynamicProcessingBlock.IsDisabled), type, BindingType.ReadWrite, LantariaRole.Admin, default(LantariaRole));
            ControlsManager.RegisterControl(m_txtBlockId, nameof(XmcDynamicProcessingBlock.CustomUserId), type, BindingType.ReadOnly, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxInputChannel, nameof(XmcDynamicProcessingBlock.InputChannel), type, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxReferenceSpeed, nameof(XmcDynamicProcessingBlock.SpeedReference), type, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxHighPassCutOff, nameof(XmcDynamicProcessingBlock.HighPassFilterCutoffFrequency), type, BindingType.ReadWrite, LantariaRole.Admin);

            ControlsManager.RegisterControl(m_cbxSamplingMode, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Mode), type, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxBandwidth, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), type, BindingType.ReadOnly, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_ntxtBandwidth);

            ControlsManager.RegisterControl(m_staticDataBufferSetup, String.Empty, type, BindingType.ReadOnly, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_dynamicDataBufferSetup, String.Empty, type, BindingType.ReadOnly, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_xmcDirectDataBufferSetup, String.Empty, type, BindingType.ReadOnly, LantariaRole.Admin);

            m_sensorOkCheckSetup.RegisterControls(ControlsManager, type, string.Empty);
        }

        /// <summary>
        /// Fills the input channel combo with the card's channels, sorted by name; each item's text
        /// is bound to the channel's Name so renames show up, and the Tag holds the channel itself.
        /// </summary>
        private void PopulateCbxInputChannel(XmcProcessingBlock processingBlock)
        {
            m_cbxInputChannel.ListBoxItems.Clear();

            foreach (var inputChannel in processingBlock.Card.InputChannels.ToList().AsReadOnly().OrderBy(i => i.Name))
            {
                var item = new LantariaListBoxItem();
                Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.Name), item);
                item.Tag = inputChannel;
                m_cbxInputChannel.ListBoxItems.Add(item);
            }
        }

        /// <summary>
        /// Lists the card's machine scalar entities that IsSpeedDataEntity accepts, as "Name
        /// (hierarchy)" items, with the entity in the Tag. An empty item with a null Tag comes
        /// first so the reference can be cleared. If no speed entity exists, the combo stays empty
        /// and has no empty item either. The query is lazy, so Any and the foreach each run the
        /// filter.
        /// </summary>
        private void PopulateCbxReferenceSpeed(XmcProcessingBlock processingBlock)
        {
            m_cbxReferenceSpeed.ListBoxItems.Clear();
            var speedDataEntities = processingBlock.Card.GetEntities<XmcMachineScalarDataEntity>().Values.Where(e => e.IsSpeedDataEntity());
            if (speedDataEntities.Any())
            {
                var noneItem = new NListBoxItem { Text = String.Empty, Tag = null };
                m_cbxReferenceSpeed.ListBoxItems.Add(noneItem);
                foreach (var speedDataEntity in speedDataEntities)
                {
                    var item = new NListBoxItem();
                    var stringHierarchy = speedDataEntity.GetStringHierarchy(ConfigurationView.Hardware);
                    item.Text = speedDataEntity.Name + " (" + stringHierarchy + ")";
                    item.Tag = speedDataEntity;
                    m_cbxReferenceSpeed.ListBoxItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Three rows: the block's high rate, 1 s and 10 s. Row 0's text inserts the high rate in
        /// milliseconds into the resource format; for example, a 50 ms rate puts 50 into that text.
        /// </summary>
        private void InitializeDynamicDataBufferSetup(XmcDynamicProcessingBlock processingBlock)
        {
            m_dynamicDataBufferSetup.Initialize(3);
            m_dynamicDataBufferSetup.SetRowUpdateRate(0, processingBlock.DynamicDataHighRate);
            m_dynamicDataBufferSetup.SetRowUpdateRate(1, TimeSpan.FromSeconds(1.0));
            m_dynamicDataBufferSetup.SetRowUpdateRate(2, TimeSpan.FromSeconds(10.0));
            m_dynamicDataBufferSetup.SetRowText(0, String.Format(Properties.Resources.XmcBuffer_Dynamic_HighRate_BufferLength, processingBlock.DynamicDataHighRate.TotalMilliseconds));
            m_dynamicDataBufferSetup.SetRowText(1, Properties.Resources.XmcBuffer_1s_BufferLength);
            m_dynamicDataBufferSetup.SetRowText(2, Properties.Resources.XmcBuffer_10s_BufferLength);
            // Upper limit passed to the buffer setup control for the dynamic data rows.
            m_dynamicDataBufferSetup.MaximumAvailable = 42;
        }

        /// <summary>
        /// Shows hertz beside the numeric editor in fixed-frequency mode and orders beside the
        /// combo in order-tracked mode.
        /// </summary>
        private void UpdateBandwidthUnits(SamplingMode samplingMode)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    m_lblBandwidthUnit.Text = SystemUnitsProvider.Units.Hertz.Symbol;
                    break;
                case SamplingMode.OrderTracked:
                    m_lblBandwidthUnit.Text = SystemUnitsProvider.Units.Orders.Symbol;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Exactly one of the two bandwidth editors is visible for each supported mode; both share
        /// the same panel.
        /// </summary>
        private void UpdateBandwidthEditor(SamplingMode samplingMode)
        {
            m_ntxtBandwidth.Visible = samplingMode == SamplingMode.FixedFrequency;
            m_cbxBandwidth.Visible = samplingMode == SamplingMode.OrderTracked;
        }

        /// <summary>
        /// Returns the waveform's sampling duration as text, or an empty string when the duration
        /// is null.
        /// </summary>
        private static string GetDurationText<T>(T processing, Func<T, XmcWaveformDataEntity> waveformExtractor) where T : XmcDynamicProcessing
        {
            return waveformExtractor(processing).SamplingDuration?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Fills the localized resolution format with the waveform point count and the spectrum
        /// line count.
        /// </summary>
        private string GetResolutionText<T>(T processing, Func<T, XmcWaveformDataEntity> waveformExtractor, Func<T, XmcSpectrumDataEntity> spectrumExtractor)
            where T : XmcDynamicProcessing
        {
            return string.Format(m_stringList["Resolution_TimeLines_FrequencyLines"], waveformExtractor(processing).PointCount, spectrumExtractor(processing).LineCount);
        }

        /// <summary>
        /// The zero cutoff entry means no filter and gets the localized text; every other value
        /// uses PhysicalValue's own text.
        /// </summary>
        private string GetHighPassCutOffText(PhysicalValue value)
        {
            if (value.Value == 0)
            {
                return m_stringList["NoHighPassFilter"];
            }
            return value.ToString();
        }

        /// <summary>
        /// Corrects the stored bandwidth of the block through the binder, so bound views receive
        /// the change. Fixed frequency: the value is rounded to two decimals, for example 123.456
        /// to 123.46, and written back unless AlmostEquals treats the difference as zero; after
        /// that, a value outside Min/MaxFixedFrequencyBandwidth is replaced by 1000. Order tracked:
        /// any value not in the allowed list is replaced by 25.
        /// </summary>
        private static void NormalizeBandwidth(IXmcFrequencyDomainProcessingBlock processingBlock)
        {
            var currentValue = processingBlock.SamplingSettings.Bandwidth;
            switch (processingBlock.SamplingSettings.Mode)
            {
                // Round to two decimals place
                case SamplingMode.FixedFrequency:
                    var roundedValue = (float)Math.Round(currentValue, 2);
                    if (!(currentValue - roundedValue).AlmostEquals(0.0f))
                    {
                        currentValue = roundedValue;
                        Binder.SetValue(processingBlock, nameof(processingBlock.SamplingSettings) + "." + nameof(processingBlock.SamplingSettings.Bandwidth), currentValue);
                    }
                    // The range check uses the rounded value, so a value that is in range only
                    // after rounding is kept.
                    if (currentValue < XmcSamplingSettings.MinFixedFrequencyBandwidth || currentValue > XmcSamplingSettings.MaxFixedFrequencyBandwidth)
                    {
                        Binder.SetValue(processingBlock, nameof(processingBlock.SamplingSettings) + "." + nameof(processingBlock.SamplingSettings.Bandwidth), DEFAULT_FIXEDFREQUENCY_BANDWIDTH);
                    }
                    break;
                case SamplingMode.OrderTracked:
                    if (!XmcSamplingSettings.AllowedOrderTrackedBandwidths.Contains(processingBlock.SamplingSettings.Bandwidth))
                    {
                        Binder.SetValue(processingBlock, nameof(processingBlock.SamplingSettings) + "." + nameof(processingBlock.SamplingSettings.Bandwidth), DEFAULT_ORDERTRACKED_BANDWIDTH);
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The tree is cleared first, so repeated binds do not add rows; the rows always come in
        /// the order principal, auxiliary, direct.
        /// </summary>
        private void BindMeasurementModes(XmcDynamicProcessingBlock processingBlock)
        {
            m_tblMeasurementModes.Nodes.Clear();

            var principal = processingBlock.PrincipalProcessing;
            BindMeasurementMode(principal, p => p.Waveform, p => p.Spectrum);

            var auxiliary = processingBlock.AuxiliaryProcessing;
            BindMeasurementMode(auxiliary, p => p.Waveform, p => p.Spectrum);

            var direct = processingBlock.DirectProcessing;
            // Direct processing has no spectrum, so the extractor is null; as a result its row
            // always shows the no-processing resolution and the not-available duration, and only
            // its measurement mode is filled.
            BindMeasurementMode<XmcDirectDynamicProcessing>(direct, p => p.Waveform, null);
        }

        /// <summary>
        /// Adds one tree row with three cells: measurement mode, resolution and duration. A null
        /// processing leaves the mode cell empty and shows the no-processing and not-available
        /// texts. Resolution and duration are filled only when the processing and both extractors
        /// are non-null.
        /// </summary>
        private void BindMeasurementMode<T>(T? processing, Func<T, XmcWaveformDataEntity> waveformExtractor, Func<T, XmcSpectrumDataEntity> spectrumExtractor)
            where T : XmcDynamicProcessing
        {
            var node = new NTreeListNode();

            var indicatorCell = new LantariaTreeListNodeStringSubItem
            {
                Column = m_tblMeasurementModes.Columns["colMeasurementMode"],
                Tag = Node
            };
            if (processing is not null)
            {
                indicatorCell.Text = processing.MeasurementMode.ToLocalizedString();
            }

            var resolutionCell = new LantariaTreeListNodeStringSubItem
            {
                Column = m_tblMeasurementModes.Columns["colResolution"],
                Tag = Node
            };
            if (processing is not null && waveformExtractor is not null && spectrumExtractor is not null)
            {
                resolutionCell.Text = GetResolutionText(processing, waveformExtractor, spectrumExtractor);
            }
            else
            {
                resolutionCell.Text = m_stringList["NoProcessing"];
            }

            var durationCell = new LantariaTreeListNodeStringSubItem
            {
                Column = m_tblMeasurementModes.Columns["colDuration"],
                Tag = Node
            };
            if (processing is not null && waveformExtractor is not null && spectrumExtractor is not null)
            {
                durationCell.Text = GetDurationText(processing, waveformExtractor);
            }
            else
            {
                durationCell.Text = m_stringList["NA"];
            }

            node.SubItems.AddRange(new NTreeListNodeSubItem[] { indicatorCell, resolutionCell, durationCell });

            m_tblMeasurementModes.Nodes.Add(node);
        }

        private void UnbindMeasurementModes()
        {
            // Removes the rows that BindMeasurementModes added; the cells hold plain text and no
            // bindings.
            m_tblMeasurementModes.ClearAllNodes();
        }

        /// <summary>
        /// Runs when the watched mode changes. It always updates the unit label and the visible
        /// editor. Outside binding it also moves the bandwidth binding to the editor of the new
        /// mode and writes that mode's default, because a value valid in one mode, for example 1000
        /// Hz, is not a valid order count.
        /// </summary>
        private void OnSamplingModeChanged(IBindable _, BindableValueChangedArgs args)
        {
            UpdateBandwidthUnits((SamplingMode)args.Value!);
            UpdateBandwidthEditor((SamplingMode)args.Value!);
            if (!m_isBinding)
            {
                var processing = GetObject<XmcDynamicProcessingBlock>();
                // By now the model already holds the new mode, so each case unbinds the editor of
                // the previous mode.
                switch (processing.SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:                      
                        // Unbinding before SetValue keeps the default from being pushed into the
                        // editor that is about to be hidden.
                        Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_cbxBandwidth);
                        Binder.SetValue(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), DEFAULT_FIXEDFREQUENCY_BANDWIDTH);
                        Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_ntxtBandwidth);
                        break;
                    case SamplingMode.OrderTracked:
                        Binder.Unbind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_ntxtBandwidth);
                        Binder.SetValue(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), DEFAULT_ORDERTRACKED_BANDWIDTH);
                        Binder.Bind(processing, nameof(XmcDynamicProcessingBlock.SamplingSettings) + "." + nameof(XmcSamplingSettings.Bandwidth), m_cbxBandwidth);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Pulses the card's processing block and input channel collections, so views bound to them
        /// refresh after this block's channel changes.
        /// </summary>
        private void OnInputChannelChanged(IBindable _, BindableValueChangedArgs __)
        {
            var processing = GetObject<XmcDynamicProcessingBlock>();
            Binder.Pulse(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.ProcessingBlocks));
            Binder.Pulse(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.ProcessingBlocks));
            Binder.Pulse(processing, nameof(XmcDynamicProcessingBlock.Card) + "." + nameof(XmcCard.InputChannels));
        }

        /// <summary>
        /// Shows the selected speed entity's hardware hierarchy as the tooltip; the empty item,
        /// whose Tag is null, clears it to an empty caption.
        /// </summary>
        private void OnSpeedValueChanged(IBindable _, BindableValueChangedArgs args)
        {
            if (args.Value is IDataEntity speedDataEntity)
            {
                var stringHierarchy = speedDataEntity.GetStringHierarchy(ConfigurationView.Hardware);
                SetToolTip(m_tooltip, m_cbxReferenceSpeed, stringHierarchy);
            }
            else
            {
                SetToolTip(m_tooltip, m_cbxReferenceSpeed, String.Empty);
            }
        }

        /// <summary>
        /// Adds a MouseEnter handler to the control and, recursively, to each of its descendants;
        /// each handler sets the caption on its own control. Handlers from earlier calls stay
        /// attached and run in subscription order, so the caption from the latest call is the one
        /// set last.
        /// </summary>
        private static void SetToolTip(ToolTip tooltip, Control control, string caption)
        {
            control.MouseEnter += (sender, e) =>
            {
                if (sender is Control sendingControl)
                {
                    tooltip.SetToolTip(control, caption);
                }
            };
            foreach (Control childControl in control.Controls)
            {
                SetToolTip(tooltip, childControl, caption);
            }
        }

        /// <summary>
        /// Creates and lays out the controls, fills the column headers and localized strings from
        /// resources, and attaches the handlers for the mode watcher, the input channel watcher and
        /// the reference speed combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicProcessingBlockPane));
            NTreeListColumn colMeasurementMode = new NTreeListColumn();
            NTreeListColumn colResolution = new NTreeListColumn();
            NTreeListColumn colDuration = new NTreeListColumn();
            StringList.LocalizedString localizedString1 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString2 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString3 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString4 = new StringList.LocalizedString();
            this.m_pnlBack = new NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtBlockId = new LantariaEnablableTextBox();
            this.m_lblBlockId = new System.Windows.Forms.Label();
            this.m_bxState = new LantariaEnabledDisabledBox();
            this.m_lblStaticDataCardBuffer = new System.Windows.Forms.Label();
            this.m_dynamicDataBufferSetup = new XmcCardBufferSetup();
            this.m_grpSampling = new NGroupBox();
            this.m_tableSampling = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxHighPassCutOff = new LantariaComboBox();
            this.m_cbxSamplingMode = new LantariaComboBox();
            this.m_lblSamplingMode = new System.Windows.Forms.Label();
            this.m_lblBandwidth = new System.Windows.Forms.Label();
            this.m_lblReferenceSpeed = new System.Windows.Forms.Label();
            this.m_cbxReferenceSpeed = new LantariaComboBox();
            this.m_tableBandwidth = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblBandwidthUnit = new System.Windows.Forms.Label();
            this.m_pnlBandwidth = new System.Windows.Forms.Panel();
            this.m_cbxBandwidth = new LantariaComboBox();
            this.m_ntxtBandwidth = new LantariaNumericTextBox();
            this.m_lblHighPassCutOff = new System.Windows.Forms.Label();
            this.m_tblMeasurementModes = new NTreeList();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new LantariaTextBox();
            this.m_lblInputChannel = new System.Windows.Forms.Label();
            this.m_cbxInputChannel = new LantariaComboBox();
            this.m_lblMeasurementMode = new System.Windows.Forms.Label();
            this.m_staticDataBufferSetup = new XmcCardBufferSetup();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_sensorOkCheckSetup = new XmcSensorOkCheckSetup();
            this.m_xmcDirectDataBufferSetup = new XmcDirectDataBufferSetup();
            this.m_lblDynamicDataCardBuffer = new System.Windows.Forms.Label();
            this.m_labelDynamicDataBuffer = new System.Windows.Forms.Label();
            this.m_samplingModeWatcher = new BindingWatcher();
            this.m_stringList = new StringList();
            this.m_firstStaticDataBufferLengthWatcher = new BindingWatcher();
            this.m_secondStaticDataBufferLengthWatcher = new BindingWatcher();
            this.m_inputChannelWatcher = new BindingWatcher();
            this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_pnlBack.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_grpSampling.SuspendLayout();
            this.m_tableSampling.SuspendLayout();
            this.m_tableBandwidth.SuspendLayout();
            this.m_pnlBandwidth.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlBack
            // 
            this.m_pnlBack.Controls.Add(this.m_tableMain);
            resources.ApplyResources(this.m_pnlBack, "m_pnlBack");
            this.m_pnlBack.Name = "m_pnlBack";
            this.m_pnlBack.UseCustomScrollBars = true;
            this.m_pnlBack.AutoSize = true;
            // 
            // m_tableMain
            // 
            resources.ApplyResources(this.m_tableMain, "m_tableMain");
            this.m_tableMain.Controls.Add(this.m_txtBlockId, 5, 1);
            this.m_tableMain.Controls.Add(this.m_lblBlockId, 3, 1);
            this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
            this.m_tableMain.Controls.Add(this.m_lblStaticDataCardBuffer, 0, 8);
            this.m_tableMain.Controls.Add(this.m_dynamicDataBufferSetup, 0, 11);
            this.m_tableMain.Controls.Add(this.m_grpSampling, 0, 3);
            this.m_tableMain.Controls.Add(this.m_tblMeasurementModes, 0, 7);
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableMain.Controls.Add(this.m_lblInputChannel, 0, 1);
            this.m_tableMain.Controls.Add(this.m_cbxInputChannel, 1, 1);
            this.m_tableMain.Controls.Add(this.m_lblMeasurementMode, 0, 6);
            this.m_tableMain.Controls.Add(this.m_staticDataBufferSetup, 0, 9);
            this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
            this.m_tableMain.Controls.Add(this.m_sensorOkCheckSetup, 0, 5);
            this.m_tableMain.Controls.Add(this.m_labelDynamicDataBuffer, 0, 10);
            this.m_tableMain.Name = "m_tableMain";
            // 
            // m_txtBlockId
            // 
            resources.ApplyResources(this.m_txtBlockId, "m_txtBlockId");
            this.m_txtBlockId.EnabledToolTip = "Block identifier";
            this.m_txtBlockId.Name = "m_txtBlockId";
            // 
            // m_lblBlockId
            // 
            resources.ApplyResources(this.m_lblBlockId, "m_lblBlockId");
            this.m_lblBlockId.Name = "m_lblBlockId";
            // 
            // m_bxState
            // 
            resources.ApplyResources(this.m_bxState, "m_bxState");
            this.m_bxState.Name = "m_bxState";
            this.m_bxState.Value = false;
            // 
            // m_lblStaticDataCardBuffer
            // 
            resources.ApplyResources(this.m_lblStaticDataCardBuffer, "m_lblStaticDataCardBuffer");
            this.m_tableMain.SetColumnSpan(this.m_lblStaticDataCardBuffer, 5);
            this.m_lblStaticDataCardBuffer.Name = "m_lblStaticDataCardBuffer";
            // 
            // m_dynamicDataBufferSetup
            // 
            this.m_tableMain.SetColumnSpan(this.m_dynamicDataBufferSetup, 5);
            resources.ApplyResources(this.m_dynamicDataBufferSetup, "m_dynamicDataBufferSetup");
            this.m_dynamicDataBufferSetup.Name = "m_dynamicDataBufferSetup";
            // 
            // m_grpSampling
            // 
            this.m_tableMain.SetColumnSpan(this.m_grpSampling, 5);
            this.m_grpSampling.Controls.Add(this.m_tableSampling);
            resources.ApplyResources(this.m_grpSampling, "m_grpSampling");
            this.m_grpSampling.Name = "m_grpSampling";
            this.m_grpSampling.TabStop = false;
            // 
            // m_tableSampling
            // 
            resources.ApplyResources(this.m_tableSampling, "m_tableSampling");
            this.m_tableSampling.Controls.Add(this.m_cbxHighPassCutOff, 4, 1);
            this.m_tableSampling.Controls.Add(this.m_cbxSamplingMode, 1, 0);
            this.m_tableSampling.Controls.Add(this.m_lblSamplingMode, 0, 0);
            this.m_tableSampling.Controls.Add(this.m_lblBandwidth, 3, 0);
            this.m_tableSampling.Controls.Add(this.m_lblReferenceSpeed, 0, 1);
            this.m_tableSampling.Controls.Add(this.m_cbxReferenceSpeed, 1, 1);
            this.m_tableSampling.Controls.Add(this.m_tableBandwidth, 4, 0);
            this.m_tableSampling.Controls.Add(this.m_lblHighPassCutOff, 3, 1);
            this.m_tableSampling.Name = "m_tableSampling";
            // 
            // m_cbxHighPassCutOff
            // 
            resources.ApplyResources(this.m_cbxHighPassCutOff, "m_cbxHighPassCutOff");
            this.m_cbxHighPassCutOff.DropDownWidth = 0;
            this.m_cbxHighPassCutOff.Editable = false;
            this.m_cbxHighPassCutOff.FieldReadOnly = false;
            this.m_cbxHighPassCutOff.ImageList = null;
            this.m_cbxHighPassCutOff.Name = "m_cbxHighPassCutOff";
            this.m_cbxHighPassCutOff.SelectedIndex = -1;
            this.m_cbxHighPassCutOff.SelectedItem = null;
            this.m_cbxHighPassCutOff.SelectedValue = null;
            this.m_cbxHighPassCutOff.Sorted = false;
            this.m_cbxHighPassCutOff.UseAutoDropDownWidth = true;
            this.m_cbxHighPassCutOff.UseAutoFill = true;
            // 
            // m_cbxSamplingMode
            // 
            resources.ApplyResources(this.m_cbxSamplingMode, "m_cbxSamplingMode");
            this.m_cbxSamplingMode.DropDownWidth = 0;
            this.m_cbxSamplingMode.Editable = false;
            this.m_cbxSamplingMode.FieldReadOnly = false;
            this.m_cbxSamplingMode.ImageList = null;
            this.m_cbxSamplingMode.Name = "m_cbxSamplingMode";
            this.m_cbxSamplingMode.SelectedIndex = -1;
            this.m_cbxSamplingMode.SelectedItem = null;
            this.m_cbxSamplingMode.SelectedValue = null;
            this.m_cbxSamplingMode.Sorted = false;
            this.m_cbxSamplingMode.UseAutoDropDownWidth = true;
            this.m_cbxSamplingMode.UseAutoFill = true;
            // 
            // m_lblSamplingMode
            // 
            resources.ApplyResources(this.m_lblSamplingMode, "m_lblSamplingMode");
            this.m_lblSamplingMode.Name = "m_lblSamplingMode";
            // 
            // m_lblBandwidth
            // 
            resources.ApplyResources(this.m_lblBandwidth, "m_lblBandwidth");
            this.m_lblBandwidth.Name = "m_lblBandwidth";
            // 
            // m_lblReferenceSpeed
            // 
            resources.ApplyResources(this.m_lblReferenceSpeed, "m_lblReferenceSpeed");
            this.m_lblReferenceSpeed.Name = "m_lblReferenceSpeed";
            // 
            // m_cbxReferenceSpeed
            // 
            resources.ApplyResources(this.m_cbxReferenceSpeed, "m_cbxReferenceSpeed");
            this.m_cbxReferenceSpeed.DropDownWidth = 0;
            this.m_cbxReferenceSpeed.Editable = false;
            this.m_cbxReferenceSpeed.FieldReadOnly = false;
            this.m_cbxReferenceSpeed.ImageList = null;
            this.m_cbxReferenceSpeed.Name = "m_cbxReferenceSpeed";
            this.m_cbxReferenceSpeed.SelectedIndex = -1;
            this.m_cbxReferenceSpeed.SelectedItem = null;
            this.m_cbxReferenceSpeed.SelectedValue = null;
            this.m_cbxReferenceSpeed.Sorted = false;
            this.m_cbxReferenceSpeed.UseAutoDropDownWidth = true;
            this.m_cbxReferenceSpeed.UseAutoFill = true;
            this.m_cbxReferenceSpeed.ValueChanged += new BindableValueChangedHandler(this.OnSpeedValueChanged);
            // 
            // m_tableBandwidth
            // 
            resources.ApplyResources(this.m_tableBandwidth, "m_tableBandwidth");
            this.m_tableBandwidth.Controls.Add(this.m_lblBandwidthUnit, 1, 0);
            this.m_tableBandwidth.Controls.Add(this.m_pnlBandwidth, 0, 0);
            this.m_tableBandwidth.Name = "m_tableBandwidth";
            // 
            // m_lblBandwidthUnit
            // 
            resources.ApplyResources(this.m_lblBandwidthUnit, "m_lblBandwidthUnit");
            this.m_lblBandwidthUnit.Name = "m_lblBandwidthUnit";
            // 
            // m_pnlBandwidth
            // 
            this.m_pnlBandwidth.Controls.Add(this.m_cbxBandwidth);
            this.m_pnlBandwidth.Controls.Add(this.m_ntxtBandwidth);
            resources.ApplyResources(this.m_pnlBandwidth, "m_pnlBandwidth");
            this.m_pnlBandwidth.Name = "m_pnlBandwidth";
            // 
            // m_cbxBandwidth
            // 
            resources.ApplyResources(this.m_cbxBandwidth, "m_cbxBandwidth");
            this.m_cbxBandwidth.DropDownWidth = 0;
            this.m_cbxBandwidth.Editable = false;
            this.m_cbxBandwidth.FieldReadOnly = false;
            this.m_cbxBandwidth.ImageList = null;
            this.m_cbxBandwidth.Name = "m_cbxBandwidth";
            this.m_cbxBandwidth.SelectedIndex = -1;
            this.m_cbxBandwidth.SelectedItem = null;
            this.m_cbxBandwidth.SelectedValue = null;
            this.m_cbxBandwidth.Sorted = false;
            this.m_cbxBandwidth.UseAutoDropDownWidth = true;
            this.m_cbxBandwidth.UseAutoFill = true;
            // 
            // m_ntxtBandwidth
            // 
            this.m_ntxtBandwidth.AllowScientificNotationDisplay = ScientificNotationOption.Default;
            resources.ApplyResources(this.m_ntxtBandwidth, "m_ntxtBandwidth");
            this.m_ntxtBandwidth.FieldReadOnly = false;
            this.m_ntxtBandwidth.InformationMessage = "";
            this.m_ntxtBandwidth.IsForwardNavigation = false;
            this.m_ntxtBandwidth.Max = 2147483647D;
            this.m_ntxtBandwidth.Min = -2147483648D;
            this.m_ntxtBandwidth.Name = "m_ntxtBandwidth";
            this.m_ntxtBandwidth.NavigationName = null;
            this.m_ntxtBandwidth.NumericType = NumericType.Single;
            this.m_ntxtBandwidth.ReadOnly = false;
            this.m_ntxtBandwidth.ShowNavigation = false;
            this.m_ntxtBandwidth.UseDefaultLookAndFeel = false;
            this.m_ntxtBandwidth.UseSystemPasswordChar = false;
            // 
            // m_lblHighPassCutOff
            // 
            resources.ApplyResources(this.m_lblHighPassCutOff, "m_lblHighPassCutOff");
            this.m_lblHighPassCutOff.Name = "m_lblHighPassCutOff";
            // 
            // m_tblMeasurementModes
            // 
            colMeasurementMode.Header.Name = resources.GetString("colMeasurementMode.Header.Name");
            colMeasurementMode.Header.Text = resources.GetString("colMeasurementMode.Header.Text");
            colMeasurementMode.Name = "colMeasurementMode";
            colResolution.Header.Name = resources.GetString("colResolution.Header.Name");
            colResolution.Header.Text = resources.GetString("colResolution.Header.Text");
            colResolution.Name = "colResolution";
            colDuration.Header.Name = resources.GetString("colDuration.Header.Name");
            colDuration.Header.Text = resources.GetString("colDuration.Header.Text");
            colDuration.Name = "colDuration";
            this.m_tblMeasurementModes.Columns.AddRange(new NTreeListColumn[] { colMeasurementMode, colResolution, colDuration });
            this.m_tableMain.SetColumnSpan(this.m_tblMeasurementModes, 5);
            resources.ApplyResources(this.m_tblMeasurementModes, "m_tblMeasurementModes");
            this.m_tblMeasurementModes.LineColor = System.Drawing.Color.Black;
            this.m_tblMeasurementModes.Name = "m_tblMeasurementModes";
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblInputChannel
            // 
            resources.ApplyResources(this.m_lblInputChannel, "m_lblInputChannel");
            this.m_lblInputChannel.Name = "m_lblInputChannel";
            // 
            // m_cbxInputChannel
            // 
            resources.ApplyResources(this.m_cbxInputChannel, "m_cbxInputChannel");
            this.m_cbxInputChannel.DropDownWidth = 0;
            this.m_cbxInputChannel.Editable = false;
            this.m_cbxInputChannel.FieldReadOnly = false;
            this.m_cbxInputChannel.ImageList = null;
            this.m_cbxInputChannel.Name = "m_cbxInputChannel";
            this.m_cbxInputChannel.SelectedIndex = -1;
            this.m_cbxInputChannel.SelectedItem = null;
            this.m_cbxInputChannel.SelectedValue = null;
            this.m_cbxInputChannel.Sorted = false;
            this.m_cbxInputChannel.UseAutoDropDownWidth = true;
            this.m_cbxInputChannel.UseAutoFill = true;
            // 
            // m_lblMeasurementMode
            // 
            resources.ApplyResources(this.m_lblMeasurementMode, "m_lblMeasurementMode");
            this.m_tableMain.SetColumnSpan(this.m_lblMeasurementMode, 5);
            this.m_lblMeasurementMode.Name = "m_lblMeasurementMode";
            // 
            // m_staticDataBufferSetup
            // 
            this.m_tableMain.SetColumnSpan(this.m_staticDataBufferSetup, 5);
            resources.ApplyResources(this.m_staticDataBufferSetup, "m_staticDataBufferSetup");
            this.m_staticDataBufferSetup.Name = "m_staticDataBufferSetup";
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_sensorOkCheckSetup
            // 
            this.m_tableMain.SetColumnSpan(this.m_sensorOkCheckSetup, 5);
            resources.ApplyResources(this.m_sensorOkCheckSetup, "m_sensorOkCheckSetup");
            this.m_sensorOkCheckSetup.Name = "m_sensorOkCheckSetup";
            // 
            // m_xmcDirectDataBufferSetup
            // 
            this.m_tableMain.SetColumnSpan(this.m_xmcDirectDataBufferSetup, 5);
            resources.ApplyResources(this.m_xmcDirectDataBufferSetup, "m_xmcDirectDataBufferSetup");
            this.m_xmcDirectDataBufferSetup.Maximum = 10000000D;
            this.m_xmcDirectDataBufferSetup.Name = "m_xmcDirectDataBufferSetup";
            this.m_xmcDirectDataBufferSetup.RowText = "Direct data buffer length";
            // 
            // m_lblDynamicDataCardBuffer
            // 
            resources.ApplyResources(this.m_lblDynamicDataCardBuffer, "m_lblDynamicDataCardBuffer");
            this.m_tableMain.SetColumnSpan(this.m_lblDynamicDataCardBuffer, 5);
            this.m_lblDynamicDataCardBuffer.Name = "m_lblDynamicDataCardBuffer";
            // 
            // m_labelDynamicDataBuffer
            // 
            resources.ApplyResources(this.m_labelDynamicDataBuffer, "m_labelDynamicDataBuffer");
            this.m_tableMain.SetColumnSpan(this.m_labelDynamicDataBuffer, 5);
            this.m_labelDynamicDataBuffer.Name = "m_labelDynamicDataBuffer";
            // 
            // m_samplingModeWatcher
            // 
            this.m_samplingModeWatcher.ValueChanged += new BindableValueChangedHandler(this.OnSamplingModeChanged);
            // 
            // m_stringList
            // 
            localizedString1.Key = "Resolution_TimeLines_FrequencyLines";
            resources.ApplyResources(localizedString1, "localizedString1");
            localizedString2.Key = "NoHighPassFilter";
            resources.ApplyResources(localizedString2, "localizedString2");
            localizedString3.Key = "NoProcessing";
            resources.ApplyResources(localizedString3, "localizedString3");
            localizedString4.Key = "NA";
            resources.ApplyResources(localizedString4, "localizedString4");
            this.m_stringList.Strings = new StringList.LocalizedString[] { localizedString1, localizedString2, localizedString3, localizedString4 };
            // 
            // m_inputChannelWatcher
            // 
            this.m_inputChannelWatcher.ValueChanged += new BindableValueChangedHandler(this.OnInputChannelChanged);
            // 
            // m_tooltip
            // 
            this.m_tooltip.AutoPopDelay = 10000;
            this.m_tooltip.InitialDelay = 500;
            this.m_tooltip.ReshowDelay = 100;
            // 
            // DynamicProcessingBlockPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_pnlBack);
            this.Name = "DynamicProcessingBlockPane";
            this.m_pnlBack.ResumeLayout(false);
            this.m_pnlBack.PerformLayout();
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_grpSampling.ResumeLayout(false);
            this.m_tableSampling.ResumeLayout(false);
            this.m_tableSampling.PerformLayout();
            this.m_tableBandwidth.ResumeLayout(false);
            this.m_tableBandwidth.PerformLayout();
            this.m_pnlBandwidth.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
