/*
 * Edits the spectrum output of one dynamic processing object in a WinForms form. The constructor
 * fills the window-type list. BindParameters keeps the processing object and binds each control to
 * one of its paths through Binder. It also binds four invisible BindingWatchers whose ValueChanged
 * handlers refresh the computed minimum speed, its visibility and the full-display range boxes.
 * The min/max boxes are bound to either the custom or the default values, chosen by
 * UseCustomFullDisplayValues. UnbindParameters must run before another object is bound, because it
 * reads Spectrum from the stored field to decide which pair to unbind.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public partial class XmcSpectrumDataEntitySetup : UserControl
    {
        public XmcSpectrumDataEntitySetup()
        {
            InitializeComponent();

            // The combo only exists after InitializeComponent, so it is filled here, once, before
            // any binding selects an item from it.
            PopulateWindowType();
        }

        #region Members

        /// <summary>
        /// The processing object currently bound. It is null before BindParameters and after
        /// UnbindParameters, and Spectrum and IsOrderTracked are derived from it on every read.
        /// </summary>
        private XmcDynamicProcessing m_dynamicProcessing;
        
        private IContainer components;

        private NGroupBox m_grpSpectrum;
        private TableLayoutPanel m_tableSpectrum;
        private Label m_lblSpectrumUseCustomFullDisplayRange;
        private Label m_lblSpectrumName;
        private Label m_lblSpectrumSize;
        private Label m_lblSpectrumEnabled;
        private Label m_lblWindowType;
        private Label m_lblSpectrumMinFullDisplay;
        private Label m_lblComputedMinSpeed;
        /// <summary>
        /// The four watchers are not shown on screen. They are bound to model properties only to
        /// get ValueChanged callbacks, and their handlers are attached in InitializeComponent.
        /// </summary>
        private BindingWatcher m_bandwidthWatcher;
        private BindingWatcher m_waveformSizeWatcher;
        private BindingWatcher m_samplingModeChangedWatcher;
        private TableLayoutPanel m_tlpRight;
        private LantariaPhysicalValueBox m_pvbSpectrumMinFullDisplay;
        private LantariaCheckBox m_cbPhaseInverted;
        private LantariaTextBox m_txtComputedMinSpeed;
        private LantariaEnabledDisabledBox m_edbSpectrumState;
        private Label m_lblPhaseInverted;
        private TableLayoutPanel m_tlpLeft;
        private LantariaPhysicalValueBox m_pvbSpectrumMaxFullDisplay;
        private Label m_lblSpectrumMaxFullDisplay;
        private LantariaCheckBox m_ckbSpectrumUseCustomFullDisplayRange;
        private LantariaComboBox m_cbxWindowType;
        private LantariaNumericTextBox m_txtSpectrumSize;
        private LantariaTextBox m_txtSpectrumOutputName;
        private Label m_lblOutputId;
        private LantariaEnablableTextBox m_txtOutputId;
        private BindingWatcher m_integrationCountWatcher;
        private Label m_labelHasPhase;
        private LantariaCheckBox m_lantariaCheckBoxHasPhase;
        private LabelControl m_labelControlHelp;

        #endregion Members

        #region Properties

        /// <summary>
        /// Only principal and auxiliary processing objects expose a spectrum. Any other subtype, or
        /// no bound object, yields null, so callers test it before touching the full-display
        /// controls.
        /// </summary>
        private XmcSpectrumDataEntity Spectrum
        {
            get
            {
                if (m_dynamicProcessing is XmcPrincipalDynamicProcessing xmcPrincipalDynamicProcessing)
                {
                    return xmcPrincipalDynamicProcessing.Spectrum;
                }

                if (m_dynamicProcessing is XmcAuxiliaryDynamicProcessing xmcAuxiliaryDynamicProcessing)
                {
                    return xmcAuxiliaryDynamicProcessing.Spectrum;
                }

                return null;
            }
        }

        /// <summary>
        /// Tri-state: null when nothing is bound or the processing block has no sampling settings,
        /// true only for SamplingMode.OrderTracked, false for every other mode.
        /// </summary>
        private bool? IsOrderTracked
        {
            get
            {
                // The property pattern also requires m_dynamicProcessing and ProcessingBlock to be
                // non-null, so the dereference below cannot hit a null along that path.
                if (m_dynamicProcessing is { ProcessingBlock.SamplingSettings: not null })
                {
                    return m_dynamicProcessing.ProcessingBlock.SamplingSettings.Mode == SamplingMode.OrderTracked;
                }

                return null;
            }
        }
        /// <summary>
        /// Host-level switch for the computed-minimum-speed row. It defaults to true, and the
        /// setter recomputes visibility at once so the change shows without waiting for a
        /// sampling-mode event.
        /// </summary>
        public bool ShowComputedAtMinSpeedField
        {
            get
            {
                return m_showComputedAtMinSpeedField;
            }
            set
            {
                m_showComputedAtMinSpeedField = value;
                UpdateShowComputedAtMinSpeedFieldVisibility();
            }
        }
        private bool m_showComputedAtMinSpeedField = true;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the list first, so a second call does not duplicate entries. Each item carries
        /// the enum value in Tag and its localized text in Text.
        /// </summary>
        private void PopulateWindowType()
        {
            m_cbxWindowType.ListBoxItems.Clear();
            foreach (XmcDynamicProcessingWindowType windowType in Enum.GetValues(typeof(XmcDynamicProcessingWindowType)))
            {
                NListBoxItem nListBoxItem = new NListBoxItem();
                nListBoxItem.Text = windowType.ToLocalizedString();
                nListBoxItem.Tag = windowType;
                m_cbxWindowType.ListBoxItems.Add(nListBoxItem);
            }
        }

        /// <summary>
        /// A null argument stores null and binds nothing. Paths starting with "Spectrum." reach
        /// into the nested spectrum entity. The extra true argument is passed only for the
        /// watchers, the auto id text and the default min/max values.
        /// </summary>
        public void BindParameters(XmcDynamicProcessing dynamicProcessing)
        {
            m_dynamicProcessing = dynamicProcessing;
            if (m_dynamicProcessing is not null)
            {
                Binder.Bind(m_dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.WindowType), m_cbxWindowType);
                Binder.Bind(m_dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.PhaseInverted), m_cbPhaseInverted);

                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.LineCount), m_txtSpectrumSize);
                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.IsDisabled), m_edbSpectrumState);
                Binder.Bind(m_dynamicProcessing, nameof(XmcDynamicProcessing.Name), m_txtSpectrumOutputName);

                // The output id box has three parts: UseAutoUserId drives its enabled part,
                // AutoUserId fills the text shown in one state and CustomUserId the editable text
                // in the other.
                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj, true);
                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);

                Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.HasPhase), m_lantariaCheckBoxHasPhase);

                // Only principal processing objects get these two bindings. UpdateRate and
                // IntegrationCount share one watcher, so a change in either runs
                // UpdateAccordingToSpectrumPhysicalQuantity.
                if (m_dynamicProcessing is XmcPrincipalDynamicProcessing)
                {
                    //DO NOT REMOVE : This allows to really have bidirectionnal binding, otherwise the computed label don't get right values
                    Binder.Bind(m_dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.UpdateRate), m_integrationCountWatcher, true);
                    Binder.Bind(m_dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_integrationCountWatcher, true);
                }

                // nameof yields only the last identifier, so these paths are "Bandwidth", "Mode"
                // and "WaveformSize", resolved on the processing object itself.
                Binder.Bind(m_dynamicProcessing, nameof(XmcDynamicProcessing.ProcessingBlock.SamplingSettings.Bandwidth), m_bandwidthWatcher, true);
                Binder.Bind(m_dynamicProcessing, nameof(XmcDynamicProcessing.ProcessingBlock.SamplingSettings.Mode), m_samplingModeChangedWatcher, true);
                Binder.Bind(m_dynamicProcessing, nameof(XmcDynamicProcessing.WaveformSize), m_waveformSizeWatcher, true);

                // BindSpectrumFullDisplayControls dereferences Spectrum without checking it, hence
                // this guard. False means the checkbox and the physical quantities are set up too,
                // not only the min/max pair.
                if (Spectrum != null)
                {
                    BindSpectrumFullDisplayControls(false);
                }
            }
        }

        /// <summary>
        /// Takes the object to unbind, but the full-display part reads Spectrum from the stored
        /// field. It should therefore be given the same object passed to BindParameters, before
        /// anything else is bound. Steps run in roughly the reverse order of binding.
        /// </summary>
        public void UnbindParameters(XmcDynamicProcessing dynamicProcessing)
        {
            if (Spectrum != null)
            {
                // False also resets the custom-range checkbox to unchecked, disables the boxes and
                // clears their physical quantities.
                UnbindSpectrumFullDisplayControls(false);
            }

            Binder.Unbind(dynamicProcessing, nameof(XmcDynamicProcessing.WaveformSize), m_waveformSizeWatcher);
            Binder.Unbind(dynamicProcessing, nameof(XmcDynamicProcessing.ProcessingBlock.SamplingSettings.Mode), m_samplingModeChangedWatcher);
            Binder.Unbind(dynamicProcessing, nameof(XmcDynamicProcessing.ProcessingBlock.SamplingSettings.Bandwidth), m_bandwidthWatcher);

            if (dynamicProcessing is XmcPrincipalDynamicProcessing)
            {
                Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.UpdateRate), m_integrationCountWatcher);
                Binder.Unbind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_integrationCountWatcher);
            }

            Binder.Unbind(dynamicProcessing, nameof(XmcDynamicProcessing.Name), m_txtSpectrumOutputName);
            // Only the name box is emptied explicitly here. The min/max boxes are reset inside
            // UnbindSpectrumFullDisplayControls.
            m_txtSpectrumOutputName.Text = string.Empty;

            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj);
            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);

            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.HasPhase), m_lantariaCheckBoxHasPhase);

            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.IsDisabled), m_edbSpectrumState);
            Binder.Unbind(dynamicProcessing, "Spectrum." + nameof(XmcSpectrumDataEntity.LineCount), m_txtSpectrumSize);

            Binder.Unbind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.PhaseInverted), m_cbPhaseInverted);
            Binder.Unbind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.WindowType), m_cbxWindowType);

            // With the field cleared, the checkbox, name and computed-speed methods see no object
            // and skip their model work.
            m_dynamicProcessing = null;
        }

        /// <summary>
        /// Registers each editable control under prefix plus a property path, with read/write
        /// access for Admin. The enabled/disabled state also admits Service. Type and prefix are
        /// passed through unchanged.
        /// </summary>
        public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
        {
            controlsManager.RegisterControl(m_txtSpectrumOutputName, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.Name), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_lantariaCheckBoxHasPhase, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.HasPhase), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_txtOutputId, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.CustomUserId), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_cbPhaseInverted, prefix + nameof(XmcPrincipalDynamicProcessing.PhaseInverted), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);

            controlsManager.RegisterControl(m_ckbSpectrumUseCustomFullDisplayRange, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.UseCustomFullDisplayValues), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_edbSpectrumState, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.IsDisabled), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Service);
            controlsManager.RegisterControl(m_cbxWindowType, prefix + nameof(XmcPrincipalDynamicProcessing.WindowType), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);

            controlsManager.RegisterControl(m_pvbSpectrumMinFullDisplay, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.CustomMinFullDisplayValue), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_pvbSpectrumMaxFullDisplay, prefix + "Spectrum." + nameof(XmcSpectrumDataEntity.CustomMaxFullDisplayValue), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }

        /// <summary>
        /// Called to bind "full display" related controls
        /// </summary>
        /// <param name="onlyMinMax">True if only min/max union must be bound</param>
        private void BindSpectrumFullDisplayControls(bool onlyMinMax)
        {
            // Full bind only. The handler is detached while Checked is synced from the model, so
            // the assignment does not re-enter OnSpectrumUseCustomFullDisplayRangeCheckedChanged
            // and write the flag back or rebind.
            if (!onlyMinMax)
            {
                m_ckbSpectrumUseCustomFullDisplayRange.CheckedChanged -= OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
                m_ckbSpectrumUseCustomFullDisplayRange.Checked = Spectrum.UseCustomFullDisplayValues;
                UpdateSpectrumFullDisplayControlsEnabled(m_ckbSpectrumUseCustomFullDisplayRange.Checked);
                m_ckbSpectrumUseCustomFullDisplayRange.CheckedChanged += OnSpectrumUseCustomFullDisplayRangeCheckedChanged;

                m_pvbSpectrumMaxFullDisplay.PhysicalQuantity = Spectrum.PhysicalQuantity;
                m_pvbSpectrumMinFullDisplay.PhysicalQuantity = Spectrum.PhysicalQuantity;

                // Without a physical quantity the boxes are read-only, since values cannot be
                // entered without units.
                m_pvbSpectrumMaxFullDisplay.ReadOnly = Spectrum.PhysicalQuantity == null;
                m_pvbSpectrumMinFullDisplay.ReadOnly = Spectrum.PhysicalQuantity == null;
            }

            // The pair bound depends on the flag at this moment. Unbinding must see the same flag
            // to remove the same pair, which is why the checkbox handler unbinds before changing
            // the flag and binds after.
            if (Spectrum.UseCustomFullDisplayValues)
            {
                Binder.Bind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.CustomMaxFullDisplayValue), m_pvbSpectrumMaxFullDisplay);
                Binder.Bind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.CustomMinFullDisplayValue), m_pvbSpectrumMinFullDisplay);
            }
            else
            {
                Binder.Bind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.DefaultMaxFullDisplayValue), m_pvbSpectrumMaxFullDisplay, true);
                Binder.Bind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.DefaultMinFullDisplayValue), m_pvbSpectrumMinFullDisplay, true);
            }
        }

        /// <summary>
        /// Called to unbind "full display" related controls
        /// </summary>
        /// <param name="onlyMinMax">True if only min/max union must be unbound</param>
        private void UnbindSpectrumFullDisplayControls(bool onlyMinMax)
        {
            // Mirrors the bind: first removes the pair chosen by the current flag, then, on a full
            // unbind, quietly unchecks the checkbox, disables both boxes and drops their
            // quantities.
            if (Spectrum.UseCustomFullDisplayValues)
            {
                Binder.Unbind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.CustomMaxFullDisplayValue), m_pvbSpectrumMaxFullDisplay);
                Binder.Unbind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.CustomMinFullDisplayValue), m_pvbSpectrumMinFullDisplay);
            }
            else
            {
                Binder.Unbind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.DefaultMaxFullDisplayValue), m_pvbSpectrumMaxFullDisplay);
                Binder.Unbind(m_dynamicProcessing, nameof(XmcSpectrumDataEntity.DefaultMinFullDisplayValue), m_pvbSpectrumMinFullDisplay);
            }

            if (!onlyMinMax)
            {
                m_ckbSpectrumUseCustomFullDisplayRange.CheckedChanged -= OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
                m_ckbSpectrumUseCustomFullDisplayRange.Checked = false;
                UpdateSpectrumFullDisplayControlsEnabled(m_ckbSpectrumUseCustomFullDisplayRange.Checked);
                m_ckbSpectrumUseCustomFullDisplayRange.CheckedChanged += OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
                m_pvbSpectrumMaxFullDisplay.PhysicalQuantity = null;
                m_pvbSpectrumMinFullDisplay.PhysicalQuantity = null;
            }
        }

        /// <summary>
        /// Enables both boxes together. The checkbox's own Enabled state is left to
        /// UpdateAccordingToSpectrumPhysicalQuantity.
        /// </summary>
        private void UpdateSpectrumFullDisplayControlsEnabled(bool enabled)
        {
            m_pvbSpectrumMinFullDisplay.Enabled = enabled;
            m_pvbSpectrumMaxFullDisplay.Enabled = enabled;
        }

        /// <summary>
        /// Shows ProcessingBlock.TechnicalComputedMinSpeed as text when sampling settings exist,
        /// and an empty string otherwise. It is called only from the waveform-size and bandwidth
        /// watcher handlers.
        /// </summary>
        private void UpdateShowComputedAtMinSpeedFieldValue()
        {
            if (m_dynamicProcessing is { ProcessingBlock.SamplingSettings: not null })
            {
                m_txtComputedMinSpeed.Text = m_dynamicProcessing.ProcessingBlock.TechnicalComputedMinSpeed.ToString();
            }
            else
            {
                m_txtComputedMinSpeed.Text = string.Empty;
            }
        }

        /// <summary>
        /// Example: flag true and OrderTracked gives visible, flag true with another mode gives
        /// hidden, flag true with no sampling settings gives visible, flag false always gives
        /// hidden. The label, text box and help icon move together.
        /// </summary>
        private void UpdateShowComputedAtMinSpeedFieldVisibility()
        {
            var orderTracked = IsOrderTracked;
            // The bool cast is evaluated only after the null test fails, so it always sees a
            // value.
            var visible = m_showComputedAtMinSpeedField && (orderTracked == null || (bool)orderTracked);

            m_lblComputedMinSpeed.Visible = visible;
            m_txtComputedMinSpeed.Visible = visible;
            m_labelControlHelp.Visible = visible;
        }

        /// <summary>
        /// Refreshes the min/max boxes when the spectrum's physical quantity may have changed,
        /// writing Value directly rather than through Binder. Spectrum is read without a null
        /// check, and it is reached only through the principal-only integration count watcher.
        /// </summary>
        private void UpdateAccordingToSpectrumPhysicalQuantity()
        {
            var newPhysicalQuantity = Spectrum.PhysicalQuantity;

            // Compares the max box's previous quantity with the new one using != before either box
            // is overwritten. The min box is assumed to hold the same quantity.
            bool changed = m_pvbSpectrumMaxFullDisplay.PhysicalQuantity != newPhysicalQuantity;

            m_pvbSpectrumMaxFullDisplay.PhysicalQuantity = newPhysicalQuantity;
            m_pvbSpectrumMinFullDisplay.PhysicalQuantity = newPhysicalQuantity;

            // Custom values are shown only when they are in use and the quantity is unchanged.
            // After a quantity change the defaults are displayed even with the custom flag set,
            // since custom values in the old unit would no longer fit.
            if (Spectrum.UseCustomFullDisplayValues && !changed)
            {
                m_pvbSpectrumMaxFullDisplay.Value = Spectrum.CustomMaxFullDisplayValue;
                m_pvbSpectrumMinFullDisplay.Value = Spectrum.CustomMinFullDisplayValue;
            }
            else
            {
                m_pvbSpectrumMaxFullDisplay.Value = Spectrum.DefaultMaxFullDisplayValue;
                m_pvbSpectrumMinFullDisplay.Value = Spectrum.DefaultMinFullDisplayValue;
            }

            // The boxes are editable only with a quantity and the checkbox checked, and the
            // checkbox only with a quantity. Example: a null quantity disables all three whatever
            // the checkbox shows.
            m_pvbSpectrumMaxFullDisplay.Enabled = newPhysicalQuantity != null && m_ckbSpectrumUseCustomFullDisplayRange.Checked;
            m_pvbSpectrumMinFullDisplay.Enabled = newPhysicalQuantity != null && m_ckbSpectrumUseCustomFullDisplayRange.Checked;
            m_ckbSpectrumUseCustomFullDisplayRange.Enabled = newPhysicalQuantity != null;
        }

        #endregion Methods

        #region Eventhanders

        /// <summary>
        /// Called when custom full display range check changes
        /// </summary>
        private void OnSpectrumUseCustomFullDisplayRangeCheckedChanged(object sender, EventArgs e)
        {
            // Read once before any rebinding, because the later steps depend on this one value.
            bool isChecked = m_ckbSpectrumUseCustomFullDisplayRange.Checked;

            if (m_dynamicProcessing != null && Spectrum != null)
            {
                // Passing true leaves the checkbox alone, so this handler is not re-entered. The
                // old pair is removed under the old flag, the flag is written, then the new pair
                // is bound under it.
                UnbindSpectrumFullDisplayControls(true);

                Spectrum.UseCustomFullDisplayValues = isChecked;

                BindSpectrumFullDisplayControls(true);
            }

            // Runs even when nothing is bound, so the boxes follow the checkbox either way.
            UpdateSpectrumFullDisplayControlsEnabled(isChecked);
        }

        private void OnSpectrumOutputNameLeave(object sender, EventArgs e)
        {
            // Leaving the name empty restores a default built from the processing block name and
            // the processing object. Nothing happens when no object is bound.
            if (string.IsNullOrEmpty(m_txtSpectrumOutputName.Text) && m_dynamicProcessing != null)
            {
                m_txtSpectrumOutputName.Text = XmcHelper.ConstructDefaultSpectrumOutputName(m_dynamicProcessing.ProcessingBlock.Name, m_dynamicProcessing);
            }
        }

        private void OnWaveformSizeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // Refreshes the computed minimum speed text when the watched waveform size changes.
            UpdateShowComputedAtMinSpeedFieldValue();
        }

        private void OnBandwidthChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The same refresh as for waveform size, here when the bandwidth changes.
            UpdateShowComputedAtMinSpeedFieldValue();
        }

        private void OnSamplingModeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // A mode change only affects whether the row is shown, not its text.
            UpdateShowComputedAtMinSpeedFieldVisibility();
        }

        private void OnIntegrationCountWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // UpdateRate or IntegrationCount changed. The spectrum's physical quantity and default
            // range are re-read from the model.
            UpdateAccordingToSpectrumPhysicalQuantity();
        }

        #endregion Eventhanders

        #region Designer
        /// <summary>
        /// Designer dispose: releases the components container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Forms Designer generated code

        /// <summary>
        /// Builds a group box holding a three-column table: a left panel, a fixed 20-pixel spacer
        /// and a right panel, each with six 24-pixel rows of label and control. It also attaches
        /// the name box's Leave handler and the four watchers' ValueChanged handlers. The line
        /// count box is a read-only Int32 field.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_grpSpectrum = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tableSpectrum = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_lantariaCheckBoxHasPhase = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_labelHasPhase = new System.Windows.Forms.Label();
            this.m_pvbSpectrumMaxFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblSpectrumMaxFullDisplay = new System.Windows.Forms.Label();
            this.m_ckbSpectrumUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_cbxWindowType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblSpectrumUseCustomFullDisplayRange = new System.Windows.Forms.Label();
            this.m_txtSpectrumSize = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_txtSpectrumOutputName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblSpectrumName = new System.Windows.Forms.Label();
            this.m_lblSpectrumSize = new System.Windows.Forms.Label();
            this.m_lblWindowType = new System.Windows.Forms.Label();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtOutputId = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
            this.m_lblOutputId = new System.Windows.Forms.Label();
            this.m_lblSpectrumMinFullDisplay = new System.Windows.Forms.Label();
            this.m_pvbSpectrumMinFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_cbPhaseInverted = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_lblComputedMinSpeed = new System.Windows.Forms.Label();
            this.m_txtComputedMinSpeed = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_edbSpectrumState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblSpectrumEnabled = new System.Windows.Forms.Label();
            this.m_lblPhaseInverted = new System.Windows.Forms.Label();
            this.m_labelControlHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_bandwidthWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_waveformSizeWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_samplingModeChangedWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_integrationCountWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_grpSpectrum.SuspendLayout();
            this.m_tableSpectrum.SuspendLayout();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSpectrumMaxFullDisplay.Properties)).BeginInit();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSpectrumMinFullDisplay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grpSpectrum
            // 
            this.m_grpSpectrum.AutoSize = true;
            this.m_grpSpectrum.Controls.Add(this.m_tableSpectrum);
            this.m_grpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSpectrum.Location = new System.Drawing.Point(0, 0);
            this.m_grpSpectrum.Name = "m_grpSpectrum";
            this.m_grpSpectrum.Size = new System.Drawing.Size(674, 163);
            this.m_grpSpectrum.TabIndex = 3;
            this.m_grpSpectrum.TabStop = false;
            this.m_grpSpectrum.Text = "Spectrum";
            // 
            // m_tableSpectrum
            // 
            this.m_tableSpectrum.AutoSize = true;
            this.m_tableSpectrum.ColumnCount = 3;
            this.m_tableSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableSpectrum.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tableSpectrum.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tableSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableSpectrum.Location = new System.Drawing.Point(3, 16);
            this.m_tableSpectrum.Name = "m_tableSpectrum";
            this.m_tableSpectrum.RowCount = 1;
            this.m_tableSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.m_tableSpectrum.Size = new System.Drawing.Size(668, 144);
            this.m_tableSpectrum.TabIndex = 1;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.AutoSize = true;
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_lantariaCheckBoxHasPhase, 1, 5);
            this.m_tlpLeft.Controls.Add(this.m_labelHasPhase, 0, 5);
            this.m_tlpLeft.Controls.Add(this.m_pvbSpectrumMaxFullDisplay, 1, 4);
            this.m_tlpLeft.Controls.Add(this.m_lblSpectrumMaxFullDisplay, 0, 4);
            this.m_tlpLeft.Controls.Add(this.m_ckbSpectrumUseCustomFullDisplayRange, 1, 3);
            this.m_tlpLeft.Controls.Add(this.m_cbxWindowType, 1, 2);
            this.m_tlpLeft.Controls.Add(this.m_lblSpectrumUseCustomFullDisplayRange, 0, 3);
            this.m_tlpLeft.Controls.Add(this.m_txtSpectrumSize, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_txtSpectrumOutputName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblSpectrumName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblSpectrumSize, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblWindowType, 0, 2);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 6;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.Size = new System.Drawing.Size(324, 144);
            this.m_tlpLeft.TabIndex = 25;
            // 
            // m_lantariaCheckBoxHasPhase
            // 
            this.m_lantariaCheckBoxHasPhase.AutoSize = true;
            this.m_lantariaCheckBoxHasPhase.ButtonProperties.BorderOffset = 2;
            this.m_lantariaCheckBoxHasPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaCheckBoxHasPhase.Location = new System.Drawing.Point(167, 123);
            this.m_lantariaCheckBoxHasPhase.Name = "m_lantariaCheckBoxHasPhase";
            this.m_lantariaCheckBoxHasPhase.Size = new System.Drawing.Size(154, 18);
            this.m_lantariaCheckBoxHasPhase.TabIndex = 20;
            // 
            // m_labelHasPhase
            // 
            this.m_labelHasPhase.AutoSize = true;
            this.m_labelHasPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelHasPhase.Location = new System.Drawing.Point(3, 120);
            this.m_labelHasPhase.Name = "m_labelHasPhase";
            this.m_labelHasPhase.Size = new System.Drawing.Size(158, 24);
            this.m_labelHasPhase.TabIndex = 19;
            this.m_labelHasPhase.Text = "Add phase information";
            this.m_labelHasPhase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pvbSpectrumMaxFullDisplay
            // 
            this.m_pvbSpectrumMaxFullDisplay.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_pvbSpectrumMaxFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbSpectrumMaxFullDisplay.HideAngleConventionPart = false;
            this.m_pvbSpectrumMaxFullDisplay.Location = new System.Drawing.Point(166, 99);
            this.m_pvbSpectrumMaxFullDisplay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbSpectrumMaxFullDisplay.Name = "m_pvbSpectrumMaxFullDisplay";
            this.m_pvbSpectrumMaxFullDisplay.PhysicalQuantity = null;
            this.m_pvbSpectrumMaxFullDisplay.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pvbSpectrumMaxFullDisplay.Size = new System.Drawing.Size(155, 20);
            this.m_pvbSpectrumMaxFullDisplay.TabIndex = 18;
            this.m_pvbSpectrumMaxFullDisplay.TabStop = false;
            this.m_pvbSpectrumMaxFullDisplay.UseDefaultLookAndFeel = false;
            // 
            // m_lblSpectrumMaxFullDisplay
            // 
            this.m_lblSpectrumMaxFullDisplay.AutoSize = true;
            this.m_lblSpectrumMaxFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumMaxFullDisplay.Location = new System.Drawing.Point(3, 96);
            this.m_lblSpectrumMaxFullDisplay.Name = "m_lblSpectrumMaxFullDisplay";
            this.m_lblSpectrumMaxFullDisplay.Size = new System.Drawing.Size(158, 24);
            this.m_lblSpectrumMaxFullDisplay.TabIndex = 17;
            this.m_lblSpectrumMaxFullDisplay.Text = "Spectrum max on display";
            this.m_lblSpectrumMaxFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ckbSpectrumUseCustomFullDisplayRange
            // 
            this.m_ckbSpectrumUseCustomFullDisplayRange.AutoSize = true;
            this.m_ckbSpectrumUseCustomFullDisplayRange.ButtonProperties.BorderOffset = 2;
            this.m_ckbSpectrumUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ckbSpectrumUseCustomFullDisplayRange.Location = new System.Drawing.Point(167, 75);
            this.m_ckbSpectrumUseCustomFullDisplayRange.Name = "m_ckbSpectrumUseCustomFullDisplayRange";
            this.m_ckbSpectrumUseCustomFullDisplayRange.Size = new System.Drawing.Size(154, 18);
            this.m_ckbSpectrumUseCustomFullDisplayRange.TabIndex = 16;
            // 
            // m_cbxWindowType
            // 
            this.m_cbxWindowType.AutoSize = true;
            this.m_cbxWindowType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxWindowType.DropDownWidth = 0;
            this.m_cbxWindowType.Editable = false;
            this.m_cbxWindowType.FieldReadOnly = false;
            this.m_cbxWindowType.ImageList = null;
            this.m_cbxWindowType.Location = new System.Drawing.Point(166, 51);
            this.m_cbxWindowType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxWindowType.Name = "m_cbxWindowType";
            this.m_cbxWindowType.SelectedIndex = -1;
            this.m_cbxWindowType.SelectedItem = null;
            this.m_cbxWindowType.SelectedValue = null;
            this.m_cbxWindowType.Size = new System.Drawing.Size(155, 20);
            this.m_cbxWindowType.Sorted = false;
            this.m_cbxWindowType.TabIndex = 10;
            this.m_cbxWindowType.UseAutoDropDownWidth = true;
            this.m_cbxWindowType.UseAutoFill = true;
            // 
            // m_lblSpectrumUseCustomFullDisplayRange
            // 
            this.m_lblSpectrumUseCustomFullDisplayRange.AutoSize = true;
            this.m_lblSpectrumUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 72);
            this.m_lblSpectrumUseCustomFullDisplayRange.Name = "m_lblSpectrumUseCustomFullDisplayRange";
            this.m_lblSpectrumUseCustomFullDisplayRange.Size = new System.Drawing.Size(158, 24);
            this.m_lblSpectrumUseCustomFullDisplayRange.TabIndex = 14;
            this.m_lblSpectrumUseCustomFullDisplayRange.Text = "Use custom display range";
            this.m_lblSpectrumUseCustomFullDisplayRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtSpectrumSize
            // 
            this.m_txtSpectrumSize.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.m_txtSpectrumSize.AutoSize = true;
            this.m_txtSpectrumSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtSpectrumSize.Enabled = true;
            this.m_txtSpectrumSize.FieldReadOnly = false;
            this.m_txtSpectrumSize.InformationMessage = "";
            this.m_txtSpectrumSize.IsForwardNavigation = false;
            this.m_txtSpectrumSize.Location = new System.Drawing.Point(166, 27);
            this.m_txtSpectrumSize.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtSpectrumSize.Max = 2147483647D;
            this.m_txtSpectrumSize.Min = -2147483648D;
            this.m_txtSpectrumSize.Name = "m_txtSpectrumSize";
            this.m_txtSpectrumSize.NavigationName = null;
            this.m_txtSpectrumSize.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_txtSpectrumSize.ReadOnly = true;
            this.m_txtSpectrumSize.ShowNavigation = true;
            this.m_txtSpectrumSize.Size = new System.Drawing.Size(155, 20);
            this.m_txtSpectrumSize.TabIndex = 8;
            this.m_txtSpectrumSize.TabStop = false;
            this.m_txtSpectrumSize.UseDefaultLookAndFeel = false;
            this.m_txtSpectrumSize.UseSystemPasswordChar = false;
            // 
            // m_txtSpectrumOutputName
            // 
            this.m_txtSpectrumOutputName.AutoSize = true;
            this.m_txtSpectrumOutputName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtSpectrumOutputName.Enabled = true;
            this.m_txtSpectrumOutputName.FieldReadOnly = false;
            this.m_txtSpectrumOutputName.InformationMessage = "";
            this.m_txtSpectrumOutputName.IsForwardNavigation = false;
            this.m_txtSpectrumOutputName.Location = new System.Drawing.Point(166, 3);
            this.m_txtSpectrumOutputName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtSpectrumOutputName.Name = "m_txtSpectrumOutputName";
            this.m_txtSpectrumOutputName.NavigationName = null;
            this.m_txtSpectrumOutputName.ReadOnly = false;
            this.m_txtSpectrumOutputName.ShowNavigation = true;
            this.m_txtSpectrumOutputName.Size = new System.Drawing.Size(155, 20);
            this.m_txtSpectrumOutputName.TabIndex = 2;
            this.m_txtSpectrumOutputName.UseDefaultLookAndFeel = true;
            this.m_txtSpectrumOutputName.UseSystemPasswordChar = false;
            this.m_txtSpectrumOutputName.Leave += new System.EventHandler(this.OnSpectrumOutputNameLeave);
            // 
            // m_lblSpectrumName
            // 
            this.m_lblSpectrumName.AutoSize = true;
            this.m_lblSpectrumName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumName.Location = new System.Drawing.Point(3, 0);
            this.m_lblSpectrumName.Name = "m_lblSpectrumName";
            this.m_lblSpectrumName.Size = new System.Drawing.Size(158, 24);
            this.m_lblSpectrumName.TabIndex = 0;
            this.m_lblSpectrumName.Text = "Name";
            this.m_lblSpectrumName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSpectrumSize
            // 
            this.m_lblSpectrumSize.AutoSize = true;
            this.m_lblSpectrumSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumSize.Location = new System.Drawing.Point(3, 24);
            this.m_lblSpectrumSize.Name = "m_lblSpectrumSize";
            this.m_lblSpectrumSize.Size = new System.Drawing.Size(158, 24);
            this.m_lblSpectrumSize.TabIndex = 6;
            this.m_lblSpectrumSize.Text = "Number of lines";
            this.m_lblSpectrumSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblWindowType
            // 
            this.m_lblWindowType.AutoSize = true;
            this.m_lblWindowType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblWindowType.Location = new System.Drawing.Point(3, 48);
            this.m_lblWindowType.Name = "m_lblWindowType";
            this.m_lblWindowType.Size = new System.Drawing.Size(158, 24);
            this.m_lblWindowType.TabIndex = 8;
            this.m_lblWindowType.Text = "Window type";
            this.m_lblWindowType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 3;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.m_tlpRight.Controls.Add(this.m_txtOutputId, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblOutputId, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_lblSpectrumMinFullDisplay, 0, 4);
            this.m_tlpRight.Controls.Add(this.m_pvbSpectrumMinFullDisplay, 1, 4);
            this.m_tlpRight.Controls.Add(this.m_cbPhaseInverted, 1, 2);
            this.m_tlpRight.Controls.Add(this.m_lblComputedMinSpeed, 0, 3);
            this.m_tlpRight.Controls.Add(this.m_txtComputedMinSpeed, 1, 3);
            this.m_tlpRight.Controls.Add(this.m_edbSpectrumState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_lblSpectrumEnabled, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_lblPhaseInverted, 0, 2);
            this.m_tlpRight.Controls.Add(this.m_labelControlHelp, 2, 3);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(344, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 6;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(324, 144);
            this.m_tlpRight.TabIndex = 24;
            // 
            // m_txtOutputId
            // 
            this.m_txtOutputId.AutoSize = true;
            this.m_tlpRight.SetColumnSpan(this.m_txtOutputId, 2);
            this.m_txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtOutputId.EnabledToolTip = "";
            this.m_txtOutputId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_txtOutputId.Location = new System.Drawing.Point(145, 27);
            this.m_txtOutputId.Name = "m_txtOutputId";
            this.m_txtOutputId.Size = new System.Drawing.Size(176, 18);
            this.m_txtOutputId.TabIndex = 31;
            // 
            // m_lblOutputId
            // 
            this.m_lblOutputId.AutoSize = true;
            this.m_lblOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblOutputId.Location = new System.Drawing.Point(3, 24);
            this.m_lblOutputId.Name = "m_lblOutputId";
            this.m_lblOutputId.Size = new System.Drawing.Size(136, 24);
            this.m_lblOutputId.TabIndex = 28;
            this.m_lblOutputId.Text = "Output Id";
            this.m_lblOutputId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSpectrumMinFullDisplay
            // 
            this.m_lblSpectrumMinFullDisplay.AutoSize = true;
            this.m_lblSpectrumMinFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumMinFullDisplay.Location = new System.Drawing.Point(3, 96);
            this.m_lblSpectrumMinFullDisplay.Name = "m_lblSpectrumMinFullDisplay";
            this.m_lblSpectrumMinFullDisplay.Size = new System.Drawing.Size(136, 24);
            this.m_lblSpectrumMinFullDisplay.TabIndex = 11;
            this.m_lblSpectrumMinFullDisplay.Text = "Spectrum min on display";
            this.m_lblSpectrumMinFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pvbSpectrumMinFullDisplay
            // 
            this.m_pvbSpectrumMinFullDisplay.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_tlpRight.SetColumnSpan(this.m_pvbSpectrumMinFullDisplay, 2);
            this.m_pvbSpectrumMinFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbSpectrumMinFullDisplay.HideAngleConventionPart = false;
            this.m_pvbSpectrumMinFullDisplay.Location = new System.Drawing.Point(144, 99);
            this.m_pvbSpectrumMinFullDisplay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbSpectrumMinFullDisplay.Name = "m_pvbSpectrumMinFullDisplay";
            this.m_pvbSpectrumMinFullDisplay.PhysicalQuantity = null;
            this.m_pvbSpectrumMinFullDisplay.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pvbSpectrumMinFullDisplay.Size = new System.Drawing.Size(177, 20);
            this.m_pvbSpectrumMinFullDisplay.TabIndex = 27;
            this.m_pvbSpectrumMinFullDisplay.TabStop = false;
            this.m_pvbSpectrumMinFullDisplay.UseDefaultLookAndFeel = false;
            // 
            // m_cbPhaseInverted
            // 
            this.m_cbPhaseInverted.ButtonProperties.BorderOffset = 2;
            this.m_cbPhaseInverted.Checked = true;
            this.m_cbPhaseInverted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_tlpRight.SetColumnSpan(this.m_cbPhaseInverted, 2);
            this.m_cbPhaseInverted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbPhaseInverted.Location = new System.Drawing.Point(145, 51);
            this.m_cbPhaseInverted.Name = "m_cbPhaseInverted";
            this.m_cbPhaseInverted.Size = new System.Drawing.Size(176, 18);
            this.m_cbPhaseInverted.TabIndex = 26;
            // 
            // m_lblComputedMinSpeed
            // 
            this.m_lblComputedMinSpeed.AutoSize = true;
            this.m_lblComputedMinSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblComputedMinSpeed.Location = new System.Drawing.Point(3, 72);
            this.m_lblComputedMinSpeed.Name = "m_lblComputedMinSpeed";
            this.m_lblComputedMinSpeed.Size = new System.Drawing.Size(136, 24);
            this.m_lblComputedMinSpeed.TabIndex = 22;
            this.m_lblComputedMinSpeed.Text = "Spectrum min speed";
            this.m_lblComputedMinSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtComputedMinSpeed
            // 
            this.m_txtComputedMinSpeed.AutoSize = true;
            this.m_txtComputedMinSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtComputedMinSpeed.Enabled = true;
            this.m_txtComputedMinSpeed.FieldReadOnly = false;
            this.m_txtComputedMinSpeed.InformationMessage = "";
            this.m_txtComputedMinSpeed.IsForwardNavigation = false;
            this.m_txtComputedMinSpeed.Location = new System.Drawing.Point(144, 75);
            this.m_txtComputedMinSpeed.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtComputedMinSpeed.Name = "m_txtComputedMinSpeed";
            this.m_txtComputedMinSpeed.NavigationName = null;
            this.m_txtComputedMinSpeed.ReadOnly = true;
            this.m_txtComputedMinSpeed.ShowNavigation = true;
            this.m_txtComputedMinSpeed.Size = new System.Drawing.Size(154, 20);
            this.m_txtComputedMinSpeed.TabIndex = 24;
            this.m_txtComputedMinSpeed.TabStop = false;
            this.m_txtComputedMinSpeed.UseDefaultLookAndFeel = true;
            this.m_txtComputedMinSpeed.UseSystemPasswordChar = false;
            // 
            // m_edbSpectrumState
            // 
            this.m_edbSpectrumState.AutoSize = true;
            this.m_tlpRight.SetColumnSpan(this.m_edbSpectrumState, 2);
            this.m_edbSpectrumState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbSpectrumState.Location = new System.Drawing.Point(144, 3);
            this.m_edbSpectrumState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbSpectrumState.Name = "m_edbSpectrumState";
            this.m_edbSpectrumState.Size = new System.Drawing.Size(177, 20);
            this.m_edbSpectrumState.TabIndex = 22;
            this.m_edbSpectrumState.Value = false;
            // 
            // m_lblSpectrumEnabled
            // 
            this.m_lblSpectrumEnabled.AutoSize = true;
            this.m_lblSpectrumEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSpectrumEnabled.Location = new System.Drawing.Point(3, 0);
            this.m_lblSpectrumEnabled.Name = "m_lblSpectrumEnabled";
            this.m_lblSpectrumEnabled.Size = new System.Drawing.Size(136, 24);
            this.m_lblSpectrumEnabled.TabIndex = 2;
            this.m_lblSpectrumEnabled.Text = "Enabled";
            this.m_lblSpectrumEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblPhaseInverted
            // 
            this.m_lblPhaseInverted.AutoSize = true;
            this.m_lblPhaseInverted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblPhaseInverted.Location = new System.Drawing.Point(3, 48);
            this.m_lblPhaseInverted.Name = "m_lblPhaseInverted";
            this.m_lblPhaseInverted.Size = new System.Drawing.Size(136, 24);
            this.m_lblPhaseInverted.TabIndex = 25;
            this.m_lblPhaseInverted.Text = "Invert vibration phase";
            this.m_lblPhaseInverted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_labelControlHelp
            //
            this.m_labelControlHelp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlHelp.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.img_help;
            this.m_labelControlHelp.Appearance.Options.UseImage = true;
            this.m_labelControlHelp.Location = new System.Drawing.Point(304, 75);
            this.m_labelControlHelp.MinimumSize = new System.Drawing.Size(19, 19);
            this.m_labelControlHelp.Name = "m_labelControlHelp";
            this.m_labelControlHelp.Size = new System.Drawing.Size(19, 19);
            this.m_labelControlHelp.TabIndex = 37;
            this.m_labelControlHelp.ToolTip = ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.ComputedAtMinSpeed_Tooltip;
            // 
            // m_bandwidthWatcher
            // 
            this.m_bandwidthWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandwidthChanged);
            // 
            // m_waveformSizeWatcher
            // 
            this.m_waveformSizeWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnWaveformSizeChanged);
            // 
            // m_samplingModeChangedWatcher
            // 
            this.m_samplingModeChangedWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnSamplingModeChanged);
            // 
            // m_integrationCountWatcher
            // 
            this.m_integrationCountWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnIntegrationCountWatcherValueChanged);
            // 
            // XmcSpectrumDataEntitySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_grpSpectrum);
            this.MinimumSize = new System.Drawing.Size(673, 138);
            this.Name = "XmcSpectrumDataEntitySetup";
            this.Size = new System.Drawing.Size(674, 163);
            this.m_grpSpectrum.ResumeLayout(false);
            this.m_grpSpectrum.PerformLayout();
            this.m_tableSpectrum.ResumeLayout(false);
            this.m_tableSpectrum.PerformLayout();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSpectrumMaxFullDisplay.Properties)).EndInit();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSpectrumMinFullDisplay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion Designer
    }
}
