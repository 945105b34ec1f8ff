/*
 * Edits one XmcFrequencyDomainExtraction. BindParameters fills the combo lists, gives the
 * processing block to the sampling settings control and the object to the variable setup, then
 * lets the base class bind the controls listed in RegisterControls. While this runs, m_isBinding
 * is true, so the value-changed handlers skip CheckCardType and one explicit call runs at the end
 * instead. CheckCardType trims the rectifier list by card type, licence and processing block type,
 * and shows the apply-quality option for one rectifier. UnbindParameters reverses these steps and
 * empties the lists for the next bind.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Common;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    /// <summary>
    ///     Frequency domain extraction pane.
    ///     Depending on the selected rectifier and card type, the user can set different parameters.
    /// </summary>
    [ToolboxItem(false)]
    public class FrequencyDomainExtractionPane : ParameterBasePane
    {
        #region Private/Internal Constants

        /// <summary>
        /// Starting value of MinWidth, set in the constructor before the designer code runs.
        /// </summary>
        private const int DEFAULT_MIN_WIDTH = 804;

        #endregion

        #region Private/Internal Fields

        /// <summary>
        /// True only between the start and end of BindParameters. It stops the ValueChanged
        /// handlers from calling CheckCardType for each control the binding fills, and it changes
        /// the rule OnParameterChanged uses to enable the add-sidebands checkbox.
        /// </summary>
        private bool m_isBinding;

        #endregion

        #region Properties

        /// <summary>
        ///     The minimum width used for the minimum size. It is stored independently of the MinimumSize,
        ///     whose height follows the bottom of the variable setup.
        /// </summary>
        public int MinWidth { get; set; }

        /// <summary>
        ///     Get/set the MinimumSize.
        ///     When setting we set the MinimumSize for all base classes and in MinWidth we save the width.
        /// </summary>
        public override Size MinimumSize
        {
            // The height is the bottom edge of the variable setup, so the pane can never shrink so
            // that the setup is cut off. For example, Top 300 and Height 200 give (MinWidth, 500).
            // Before the designer creates m_variableSetup, the null checks make the height 0. The
            // height given to the setter is not used here.
            get => new Size(MinWidth, (m_variableSetup?.Top + m_variableSetup?.Size.Height) ?? 0);
            set
            {
                // The full size still goes to the base class, but only its width is kept for the
                // getter.
                base.MinimumSize = value;
                MinWidth         = value.Width;
            }
        }

        #endregion

        #region Constructors

        public FrequencyDomainExtractionPane()
        {
            // InitializeComponent runs afterwards, so any MinimumSize it applies through the
            // setter replaces this width.
            MinWidth = DEFAULT_MIN_WIDTH;
            InitializeComponent();
        }

        #endregion

        #region ParameterBasePane Implementation

        /// <summary>
        ///     Apply user roles to controls
        /// </summary>
        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            // The variable setup has its own registered controls, so it needs its own
            // access-rights pass after the base pass.
            m_variableSetup.ApplyAccessRights();
        }

        /// <summary>
        ///     Apply all the necessary custom logics when setting the configuration in the user interface
        /// </summary>
        protected override void BindParameters()
        {
            m_isBinding = true;

            // The lists are filled before the object is handed on and before base.BindParameters,
            // so that bound values can match items that already exist. PopulateCbxRectifier does
            // not clear its list first, so it expects the empty list that UnbindParameters leaves
            // behind.
            PopulateCbxFrequencyLinesSelection();
            PopulateCbxRectifier();
            PopulateCbxResidualEnergy();
            PopulateCbxBandUnit(m_cbxBandStartUnit);
            PopulateCbxBandUnit(m_cbxBandStopUnit);

            // If the pane's object is not of this type, the calls below would fail on null. Only
            // OnParameterChanged checks the node's type.
            var currentObject = GetObject<XmcFrequencyDomainExtraction>();

            // samplingSettingsPane
            m_samplingSettings.Bind(currentObject.ProcessingBlock);

            // setupPane
            m_variableSetup.ExtractionProcessing = currentObject;

            // This call runs with m_isBinding set, so if the object already has AddSidebands set,
            // the checkbox stays enabled and its value is kept. If either combo has no selection
            // yet, the call does nothing.
            OnParameterChanged(null, null);
            base.BindParameters();

            // Watch changes of the rectifier
            Binder.Bind(currentObject, nameof(XmcFrequencyDomainExtraction.Rectifier), m_rectifierWatcher, true);

            // This replaces the CheckCardType calls that the handlers skipped while m_isBinding
            // was true. It has to follow base.BindParameters, because it reads the rectifier
            // combo's bound selection.
            CheckCardType();

            m_isBinding = false;
        }

        /// <summary>
        ///     Unbind all parameters from the user interface
        /// </summary>
        protected override void UnbindParameters()
        {
            // The rectifier watcher is detached first, so OnRectifierChanged cannot fire against
            // an object that is being unbound.
            Binder.Unbind(GetObject<XmcFrequencyDomainExtraction>(), nameof(XmcFrequencyDomainExtraction.Rectifier), m_rectifierWatcher);
            base.UnbindParameters();

            m_samplingSettings.Unbind();

            // Clearing the lists brings back any rectifier items that CheckCardType removed,
            // because the next BindParameters fills them again from the full set.
            m_cbxRectifier.ListBoxItems.Clear();
            m_cbxResidualEnergy.ListBoxItems.Clear();
            m_cbxFrequencyLinesSelection.ListBoxItems.Clear();
            m_cbxBandStartUnit.ListBoxItems.Clear();
            m_cbxBandStopUnit.ListBoxItems.Clear();

            // Setting this to null detaches the variable setup from the object, in the same way
            // that BindParameters attached it.
            m_variableSetup.ExtractionProcessing = null;
        }

        /// <summary>
        ///     Potentially register additional controls every time parameters are added.
        /// </summary>
        protected override void RegisterControls()
        {
            var objType = typeof(XmcFrequencyDomainExtraction);
            // Each control is tied to a property of the extraction type and to the roles allowed
            // to edit it. Only the enabled/disabled state also allows SystemOperator. The band
            // start and stop unit combos are both registered against the same BandUnit property.
            ControlsManager.RegisterControl(
                                            m_txtName,
                                            nameof(XmcFrequencyDomainExtraction.Name),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_edbState,
                                            nameof(XmcFrequencyDomainExtraction.IsDisabled),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer,
                                            LantariaRole.SystemOperator);

            ControlsManager.RegisterControl(
                                            m_cbxFrequencyLinesSelection,
                                            nameof(XmcFrequencyDomainExtraction.FrequencyLinesSelection),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(m_cbxRectifier,
                                            nameof(XmcFrequencyDomainExtraction.Rectifier),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_txtBandStart,
                                            nameof(XmcFrequencyDomainExtraction.BandStart),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_cbxBandStartUnit,
                                            nameof(XmcFrequencyDomainExtraction.BandUnit),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_txtBandStop,
                                            nameof(XmcFrequencyDomainExtraction.BandStop),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_cbxBandStopUnit,
                                            nameof(XmcFrequencyDomainExtraction.BandUnit),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_cbAddSideBands,
                                            nameof(XmcFrequencyDomainExtraction.AddSidebands),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(m_cbxResidualEnergy,
                                            nameof(XmcFrequencyDomainExtraction.Residual),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            ControlsManager.RegisterControl(
                                            m_lantariaCheckBoxApplyQuality,
                                            nameof(XmcFrequencyDomainExtraction.ApplyQualityToBandInterpolatedPeak),
                                            objType,
                                            BindingType.ReadWrite,
                                            LantariaRole.Installer);

            // The variable setup registers its own controls with the same manager, so they share
            // its binding and access rights.
            m_variableSetup.RegisterControls(ControlsManager);
        }

        #endregion

        #region Methods

        private void CheckCardType()
        {
            var o = GetObject<XmcFrequencyDomainExtraction>();

            // If there is no processing block or no card, the method returns and the rectifier
            // list and the apply-quality visibility stay as they are.
            if(o.ProcessingBlock?.Card == null)
            {
                return;
            }

            bool showWeightedWindow = false;

            // For cards other than XmcvCard, only the band interpolated peak rectifier depends on
            // conditions. For an XmcvCard, both band peak rectifiers are dropped unless one of
            // them is the current choice.
            if(!(o.ProcessingBlock.Card is XmcvCard))
            {
                var s = o.ProcessingBlock;

                // Remove the interpolated band peak rectifier if the Pafra license is not valid or the processing block does not support it.
                if(!PafraLicenseChecker.IsPafraLicenseValid
                   || s is XmcDualShaftAbsoluteProcessingBlock
                   || s is XmcOneSecondSpectralDataAggregationProcessingBlock)
                {
                    // GetItemByTagValue can return null once the item has already been removed,
                    // for example on a later call of CheckCardType from a value change.
                    Nevron.UI.WinForm.Controls.NListBoxItem item = m_cbxRectifier.ListBoxItems.GetItemByTagValue(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak);
                    if(item != null)
                    {
                        m_cbxRectifier.ListBoxItems.Remove(item);
                    }
                }
                else
                {
                    // The apply-quality option is shown only when the rectifier is still allowed
                    // and is the one selected, for example with a valid licence, an ordinary
                    // processing block and BandInterpolatedPeak selected.
                    showWeightedWindow = SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak.Equals(m_cbxRectifier.SelectedValue);
                }
            }
            else
            {
                // The item is kept while it is the selected rectifier, so a stored configuration
                // still shows its value. Once the user chooses another rectifier, the next call
                // removes it.
                if(m_cbxRectifier.ListBoxItems.GetItemByTagValue(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak) is { } item
                   && !m_cbxRectifier.SelectedItem.Equals(item.Tag))
                {
                    m_cbxRectifier.ListBoxItems.Remove(item);
                }

                if(m_cbxRectifier.ListBoxItems.GetItemByTagValue(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak) is { } item2
                   && !m_cbxRectifier.SelectedItem.Equals(item2.Tag))
                {
                    m_cbxRectifier.ListBoxItems.Remove(item2);
                }
            }

            // The label and checkbox always change together. For an XmcvCard, showWeightedWindow
            // stays false, so both are hidden.
            m_labelApplyQuality.Visible   = showWeightedWindow;
            m_lantariaCheckBoxApplyQuality.Visible = showWeightedWindow;
        }

        private static void PopulateCbxBandUnit(LantariaComboBox comboBox)
        {
            // This list is cleared here, so calling the method twice does not duplicate entries.
            // Each item shows the enum name and carries the enum value as its tag.
            comboBox.ListBoxItems.Clear();
            foreach(XmcFrequencyBandUnit value in Enum.GetValues(typeof(XmcFrequencyBandUnit)))
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem {Text = value.ToString(), Tag = value};
                comboBox.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxFrequencyLinesSelection()
        {
            // Like the band unit lists, this one is rebuilt from every value of the enum.
            m_cbxFrequencyLinesSelection.ListBoxItems.Clear();
            foreach(XmcFrequencyLinesSelection value in Enum.GetValues(typeof(XmcFrequencyLinesSelection)))
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem {Text = value.ToString(), Tag = value};
                m_cbxFrequencyLinesSelection.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxResidualEnergy()
        {
            // Text and tag come from two parallel arrays at the same index. The loop runs over the
            // text array, so the tag array must be at least as long.
            int count = Utils.XmcConfiguratorConstants.ResidualEnergyValues.Length;
            for(int i = 0; i < count; i++)
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = Utils.XmcConfiguratorConstants.ResidualEnergyValues[i],
                    Tag  = Utils.XmcConfiguratorConstants.ResidualEnergyValuesTag[i]
                };
                m_cbxResidualEnergy.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxRectifier()
        {
            // The tag holds the rectifier object itself, which CheckCardType and
            // OnParameterChanged compare against the SystemRectifierProvider entries.
            foreach(var rectifier in XmcFrequencyDomainExtraction.SupportedRectifiers)
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem {Text = rectifier.Name, Tag = rectifier};
                m_cbxRectifier.ListBoxItems.Add(item);
            }
        }

        #endregion

        #region Event Handling

        private void OnParameterChanged(object sender, EventArgs e)
        {
            // Nothing changes until both combos have a selection.
            if(m_cbxRectifier.SelectedItem != null && m_cbxFrequencyLinesSelection.SelectedItem != null)
            {
                if(m_isBinding)
                {
                    // fde stays null if the node holds a different object type. In that case, only
                    // the rectifier and line rules decide.
                    XmcFrequencyDomainExtraction fde = null;

                    if(this.Node?.Object is XmcFrequencyDomainExtraction)
                    {
                        fde = GetObject<XmcFrequencyDomainExtraction>();
                    }

                    // While binding, a stored AddSidebands of true keeps the checkbox enabled even
                    // where the rules below would disable it. It is also enabled when the
                    // rectifier is neither band peak variant, or when all lines are selected.
                    this.m_cbAddSideBands.Enabled = (fde != null && fde.AddSidebands)
                                                    || ((Rectifier)m_cbxRectifier.SelectedItem != SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak
                                                        && (Rectifier)m_cbxRectifier.SelectedItem != SystemRectifierProvider.FrequencyDomain.LineBandPeak
                                                                                                                          .BandInterpolatedPeak)
                                                    || (XmcFrequencyLinesSelection)m_cbxFrequencyLinesSelection.SelectedItem
                                                    == XmcFrequencyLinesSelection.AllLines;
                }
                else
                {
                    // Outside binding, the stored value is ignored. For example, with BandPeak and
                    // any line selection other than AllLines, the result is false and the checkbox
                    // is cleared below.
                    this.m_cbAddSideBands.Enabled = (Rectifier)m_cbxRectifier.SelectedItem != SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak
                                                    && (Rectifier)m_cbxRectifier.SelectedItem
                                                    != SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak
                                                    || (XmcFrequencyLinesSelection)m_cbxFrequencyLinesSelection.SelectedItem == XmcFrequencyLinesSelection.AllLines;
                }

                if(!this.m_cbAddSideBands.Enabled)
                {
                    // A disabled checkbox is always forced unchecked, so a hidden true value
                    // cannot remain.
                    this.m_cbAddSideBands.Checked = false;
                }
            }
        }

        private void OnAddSideBandsCheckedChanged(object sender, EventArgs e)
        {
            OnParameterChanged(null, null);
        }

        private void OnFrequencyLinesSelectionValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The frequency-lines, rectifier and band-unit handlers all do the same thing: they
            // run CheckCardType only when the change comes from the user and not from binding.
            if(!m_isBinding)
            {
                CheckCardType();
            }
        }

        private void OnRectifierValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if(!m_isBinding)
            {
                CheckCardType();
            }
        }

        private void OnBandStartUnitValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if(!m_isBinding)
            {
                CheckCardType();
            }
        }

        private void OnBandStopUnitValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if(!m_isBinding)
            {
                CheckCardType();
            }
        }

        private void OnRectifierChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // This runs through m_rectifierWatcher, which BindParameters ties to the object's
            // Rectifier property. It does not check m_isBinding.
            var currentObject = GetObject<XmcFrequencyDomainExtraction>();
            if(currentObject != null)
            {
                foreach(var medv in currentObject.Entities)
                {
                    // DefaultUnit is pulsed on each entity, so that anything bound to it is told
                    // about the change again after the rectifier changes.
                    Binder.Pulse(medv, nameof(XmcMachineStaticDataEntity.DefaultUnit));
                }
            }
        }

        #endregion

        #region Dispose support

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The controls themselves are handled by
            // base.Dispose.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer                                   components;
        private TableLayoutPanel                             m_tlpMain;
        private Nevron.UI.WinForm.Controls.NGroupBox         m_grpExtraction;
        private TableLayoutPanel                             m_tlpExtraction;
        private LantariaComboBox                                  m_cbxBandStartUnit;
        private LantariaComboBox                                  m_cbxRectifier;
        private LantariaComboBox                                  m_cbxResidualEnergy;
        private LantariaComboBox                                  m_cbxFrequencyLinesSelection;
        private LantariaNumericTextBox                            m_txtBandStart;
        private LantariaNumericTextBox                            m_txtBandStop;
        private Label                                        m_lblState;
        private Label                                        m_lblBandStop;
        private Label                                        m_lblBandStart;
        private Label                                        m_lblResidualEnergy;
        private Label                                        m_lblFrequencyLineSelection;
        private Label                                        m_lblName;
        private Label                                        m_lblRectifier;
        private LantariaTextBox                                   m_txtName;
        private LantariaCheckBox                                  m_cbAddSideBands;
        private Label                                        m_lblAddSideBand;
        private Nevron.UI.WinForm.Controls.NGroupBox         m_grpProcessingBlock;
        /// <summary>
        /// Its bottom edge sets the height that the MinimumSize getter reports.
        /// </summary>
        private XmcStaticDataEntitiesSetup                   m_variableSetup;
        private LantariaComboBox                                  m_cbxBandStopUnit;
        private XmcSamplingSettingsRemainder                 m_samplingSettings;
        private LantariaEnabledDisabledBox                        m_edbState;
        /// <summary>
        /// Bound in BindParameters and unbound in UnbindParameters. Its ValueChanged event goes to
        /// OnRectifierChanged.
        /// </summary>
        private BindingWatcher                               m_rectifierWatcher;
        private TableLayoutPanel                             m_tlpRight;
        private TableLayoutPanel                             m_tlpLeft;
        private TableLayoutPanel                             m_tlpBandStop;
        private TableLayoutPanel                             m_tlpBandStart;
        private LantariaCheckBox                                  m_lantariaCheckBoxApplyQuality;
        private Label                                        m_labelApplyQuality;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrequencyDomainExtractionPane));
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_lantariaCheckBoxApplyQuality = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_labelApplyQuality = new System.Windows.Forms.Label();
            this.m_cbAddSideBands = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblAddSideBand = new System.Windows.Forms.Label();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_tlpBandStop = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxBandStopUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_txtBandStop = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_lblBandStop = new System.Windows.Forms.Label();
            this.m_tlpBandStart = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtBandStart = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_cbxBandStartUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblBandStart = new System.Windows.Forms.Label();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxResidualEnergy = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblResidualEnergy = new System.Windows.Forms.Label();
            this.m_cbxFrequencyLinesSelection = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblFrequencyLineSelection = new System.Windows.Forms.Label();
            this.m_lblRectifier = new System.Windows.Forms.Label();
            this.m_grpProcessingBlock = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_rectifierWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_samplingSettings = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcSamplingSettingsRemainder();
            this.m_variableSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcStaticDataEntitiesSetup();
            this.m_tlpMain.SuspendLayout();
            this.m_grpExtraction.SuspendLayout();
            this.m_tlpExtraction.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            this.m_tlpBandStop.SuspendLayout();
            this.m_tlpBandStart.SuspendLayout();
            this.m_tlpLeft.SuspendLayout();
            this.m_grpProcessingBlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            resources.ApplyResources(this.m_tlpMain, "m_tlpMain");
            this.m_tlpMain.Controls.Add(this.m_grpExtraction, 0, 1);
            this.m_tlpMain.Controls.Add(this.m_grpProcessingBlock, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_variableSetup, 0, 2);
            this.m_tlpMain.Name = "m_tlpMain";
            // 
            // m_grpExtraction
            // 
            resources.ApplyResources(this.m_grpExtraction, "m_grpExtraction");
            this.m_grpExtraction.Controls.Add(this.m_tlpExtraction);
            this.m_grpExtraction.Name = "m_grpExtraction";
            this.m_grpExtraction.TabStop = false;
            // 
            // m_tlpExtraction
            // 
            resources.ApplyResources(this.m_tlpExtraction, "m_tlpExtraction");
            this.m_tlpExtraction.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpExtraction.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpExtraction.Name = "m_tlpExtraction";
            // 
            // m_tlpRight
            // 
            resources.ApplyResources(this.m_tlpRight, "m_tlpRight");
            this.m_tlpRight.Controls.Add(this.m_lantariaCheckBoxApplyQuality, 1, 4);
            this.m_tlpRight.Controls.Add(this.m_labelApplyQuality, 0, 4);
            this.m_tlpRight.Controls.Add(this.m_cbAddSideBands, 1, 3);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_lblAddSideBand, 0, 3);
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_tlpBandStop, 1, 2);
            this.m_tlpRight.Controls.Add(this.m_lblBandStop, 0, 2);
            this.m_tlpRight.Controls.Add(this.m_tlpBandStart, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblBandStart, 0, 1);
            this.m_tlpRight.Name = "m_tlpRight";
            // 
            // m_lantariaCheckBoxApplyQuality
            // 
            this.m_lantariaCheckBoxApplyQuality.ButtonProperties.BorderOffset = 2;
            this.m_lantariaCheckBoxApplyQuality.Checked = true;
            this.m_lantariaCheckBoxApplyQuality.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.m_lantariaCheckBoxApplyQuality, "m_lantariaCheckBoxApplyQuality");
            this.m_lantariaCheckBoxApplyQuality.Name = "m_lantariaCheckBoxApplyQuality";
            // 
            // m_labelApplyQuality
            // 
            resources.ApplyResources(this.m_labelApplyQuality, "m_labelApplyQuality");
            this.m_labelApplyQuality.Name = "m_labelApplyQuality";
            // 
            // m_cbAddSideBands
            // 
            this.m_cbAddSideBands.ButtonProperties.BorderOffset = 2;
            this.m_cbAddSideBands.Checked = true;
            this.m_cbAddSideBands.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.m_cbAddSideBands, "m_cbAddSideBands");
            this.m_cbAddSideBands.Name = "m_cbAddSideBands";
            this.m_cbAddSideBands.CheckedChanged += new System.EventHandler(this.OnAddSideBandsCheckedChanged);
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblAddSideBand
            // 
            resources.ApplyResources(this.m_lblAddSideBand, "m_lblAddSideBand");
            this.m_lblAddSideBand.Name = "m_lblAddSideBand";
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_tlpBandStop
            // 
            resources.ApplyResources(this.m_tlpBandStop, "m_tlpBandStop");
            this.m_tlpBandStop.Controls.Add(this.m_cbxBandStopUnit, 1, 0);
            this.m_tlpBandStop.Controls.Add(this.m_txtBandStop, 0, 0);
            this.m_tlpBandStop.Name = "m_tlpBandStop";
            // 
            // m_cbxBandStopUnit
            // 
            resources.ApplyResources(this.m_cbxBandStopUnit, "m_cbxBandStopUnit");
            this.m_cbxBandStopUnit.DropDownWidth = 0;
            this.m_cbxBandStopUnit.Editable = false;
            this.m_cbxBandStopUnit.FieldReadOnly = false;
            this.m_cbxBandStopUnit.ImageList = null;
            this.m_cbxBandStopUnit.Name = "m_cbxBandStopUnit";
            this.m_cbxBandStopUnit.SelectedIndex = -1;
            this.m_cbxBandStopUnit.SelectedItem = null;
            this.m_cbxBandStopUnit.SelectedValue = null;
            this.m_cbxBandStopUnit.Sorted = false;
            this.m_cbxBandStopUnit.UseAutoDropDownWidth = true;
            this.m_cbxBandStopUnit.UseAutoFill = false;
            this.m_cbxBandStopUnit.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStopUnitValueChanged);
            // 
            // m_txtBandStop
            // 
            this.m_txtBandStop.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            resources.ApplyResources(this.m_txtBandStop, "m_txtBandStop");
            this.m_txtBandStop.FieldReadOnly = false;
            this.m_txtBandStop.InformationMessage = "";
            this.m_txtBandStop.IsForwardNavigation = false;
            this.m_txtBandStop.Max = 2147483647D;
            this.m_txtBandStop.Min = -2147483648D;
            this.m_txtBandStop.Name = "m_txtBandStop";
            this.m_txtBandStop.NavigationName = null;
            this.m_txtBandStop.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_txtBandStop.ReadOnly = false;
            this.m_txtBandStop.ShowNavigation = false;
            this.m_txtBandStop.UseDefaultLookAndFeel = false;
            this.m_txtBandStop.UseSystemPasswordChar = false;
            // 
            // m_lblBandStop
            // 
            resources.ApplyResources(this.m_lblBandStop, "m_lblBandStop");
            this.m_lblBandStop.Name = "m_lblBandStop";
            // 
            // m_tlpBandStart
            // 
            resources.ApplyResources(this.m_tlpBandStart, "m_tlpBandStart");
            this.m_tlpBandStart.Controls.Add(this.m_txtBandStart, 0, 0);
            this.m_tlpBandStart.Controls.Add(this.m_cbxBandStartUnit, 1, 0);
            this.m_tlpBandStart.Name = "m_tlpBandStart";
            // 
            // m_txtBandStart
            // 
            this.m_txtBandStart.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            resources.ApplyResources(this.m_txtBandStart, "m_txtBandStart");
            this.m_txtBandStart.FieldReadOnly = false;
            this.m_txtBandStart.InformationMessage = "";
            this.m_txtBandStart.IsForwardNavigation = false;
            this.m_txtBandStart.Max = 2147483647D;
            this.m_txtBandStart.Min = -2147483648D;
            this.m_txtBandStart.Name = "m_txtBandStart";
            this.m_txtBandStart.NavigationName = null;
            this.m_txtBandStart.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_txtBandStart.ReadOnly = false;
            this.m_txtBandStart.ShowNavigation = false;
            this.m_txtBandStart.UseDefaultLookAndFeel = false;
            this.m_txtBandStart.UseSystemPasswordChar = false;
            // 
            // m_cbxBandStartUnit
            // 
            resources.ApplyResources(this.m_cbxBandStartUnit, "m_cbxBandStartUnit");
            this.m_cbxBandStartUnit.DropDownWidth = 0;
            this.m_cbxBandStartUnit.Editable = false;
            this.m_cbxBandStartUnit.FieldReadOnly = false;
            this.m_cbxBandStartUnit.ImageList = null;
            this.m_cbxBandStartUnit.Name = "m_cbxBandStartUnit";
            this.m_cbxBandStartUnit.SelectedIndex = -1;
            this.m_cbxBandStartUnit.SelectedItem = null;
            this.m_cbxBandStartUnit.SelectedValue = null;
            this.m_cbxBandStartUnit.Sorted = false;
            this.m_cbxBandStartUnit.UseAutoDropDownWidth = true;
            this.m_cbxBandStartUnit.UseAutoFill = false;
            this.m_cbxBandStartUnit.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStartUnitValueChanged);
            // 
            // m_lblBandStart
            // 
            resources.ApplyResources(this.m_lblBandStart, "m_lblBandStart");
            this.m_lblBandStart.Name = "m_lblBandStart";
            // 
            // m_tlpLeft
            // 
            resources.ApplyResources(this.m_tlpLeft, "m_tlpLeft");
            this.m_tlpLeft.Controls.Add(this.m_cbxResidualEnergy, 1, 3);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblResidualEnergy, 0, 3);
            this.m_tlpLeft.Controls.Add(this.m_cbxFrequencyLinesSelection, 1, 2);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_cbxRectifier, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblFrequencyLineSelection, 0, 2);
            this.m_tlpLeft.Controls.Add(this.m_lblRectifier, 0, 1);
            this.m_tlpLeft.Name = "m_tlpLeft";
            // 
            // m_cbxResidualEnergy
            // 
            resources.ApplyResources(this.m_cbxResidualEnergy, "m_cbxResidualEnergy");
            this.m_cbxResidualEnergy.DropDownWidth = 0;
            this.m_cbxResidualEnergy.Editable = false;
            this.m_cbxResidualEnergy.FieldReadOnly = false;
            this.m_cbxResidualEnergy.ImageList = null;
            this.m_cbxResidualEnergy.Name = "m_cbxResidualEnergy";
            this.m_cbxResidualEnergy.SelectedIndex = -1;
            this.m_cbxResidualEnergy.SelectedItem = null;
            this.m_cbxResidualEnergy.SelectedValue = null;
            this.m_cbxResidualEnergy.Sorted = false;
            this.m_cbxResidualEnergy.UseAutoDropDownWidth = true;
            this.m_cbxResidualEnergy.UseAutoFill = true;
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_lblResidualEnergy
            // 
            resources.ApplyResources(this.m_lblResidualEnergy, "m_lblResidualEnergy");
            this.m_lblResidualEnergy.Name = "m_lblResidualEnergy";
            // 
            // m_cbxFrequencyLinesSelection
            // 
            resources.ApplyResources(this.m_cbxFrequencyLinesSelection, "m_cbxFrequencyLinesSelection");
            this.m_cbxFrequencyLinesSelection.DropDownWidth = 0;
            this.m_cbxFrequencyLinesSelection.Editable = false;
            this.m_cbxFrequencyLinesSelection.FieldReadOnly = false;
            this.m_cbxFrequencyLinesSelection.ImageList = null;
            this.m_cbxFrequencyLinesSelection.Name = "m_cbxFrequencyLinesSelection";
            this.m_cbxFrequencyLinesSelection.SelectedIndex = -1;
            this.m_cbxFrequencyLinesSelection.SelectedItem = null;
            this.m_cbxFrequencyLinesSelection.SelectedValue = null;
            this.m_cbxFrequencyLinesSelection.Sorted = false;
            this.m_cbxFrequencyLinesSelection.UseAutoDropDownWidth = true;
            this.m_cbxFrequencyLinesSelection.UseAutoFill = false;
            this.m_cbxFrequencyLinesSelection.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnFrequencyLinesSelectionValueChanged);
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
            // m_cbxRectifier
            // 
            resources.ApplyResources(this.m_cbxRectifier, "m_cbxRectifier");
            this.m_cbxRectifier.DropDownWidth = 0;
            this.m_cbxRectifier.Editable = false;
            this.m_cbxRectifier.FieldReadOnly = false;
            this.m_cbxRectifier.ImageList = null;
            this.m_cbxRectifier.Name = "m_cbxRectifier";
            this.m_cbxRectifier.SelectedIndex = -1;
            this.m_cbxRectifier.SelectedItem = null;
            this.m_cbxRectifier.SelectedValue = null;
            this.m_cbxRectifier.Sorted = true;
            this.m_cbxRectifier.UseAutoDropDownWidth = true;
            this.m_cbxRectifier.UseAutoFill = true;
            this.m_cbxRectifier.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnRectifierValueChanged);
            // 
            // m_lblFrequencyLineSelection
            // 
            resources.ApplyResources(this.m_lblFrequencyLineSelection, "m_lblFrequencyLineSelection");
            this.m_lblFrequencyLineSelection.Name = "m_lblFrequencyLineSelection";
            // 
            // m_lblRectifier
            // 
            resources.ApplyResources(this.m_lblRectifier, "m_lblRectifier");
            this.m_lblRectifier.Name = "m_lblRectifier";
            // 
            // m_grpProcessingBlock
            // 
            this.m_grpProcessingBlock.Controls.Add(this.m_samplingSettings);
            resources.ApplyResources(this.m_grpProcessingBlock, "m_grpProcessingBlock");
            this.m_grpProcessingBlock.Name = "m_grpProcessingBlock";
            this.m_grpProcessingBlock.TabStop = false;
            // 
            // m_rectifierWatcher
            // 
            this.m_rectifierWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnRectifierChanged);
            // 
            // m_samplingSettings
            // 
            resources.ApplyResources(this.m_samplingSettings, "m_samplingSettings");
            this.m_samplingSettings.Name = "m_samplingSettings";
            // 
            // m_variableSetup
            // 
            resources.ApplyResources(this.m_variableSetup, "m_variableSetup");
            this.m_variableSetup.ExtractionProcessing = null;
            this.m_variableSetup.Name = "m_variableSetup";
            // 
            // FrequencyDomainExtractionPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Name = "FrequencyDomainExtractionPane";
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_grpExtraction.ResumeLayout(false);
            this.m_grpExtraction.PerformLayout();
            this.m_tlpExtraction.ResumeLayout(false);
            this.m_tlpExtraction.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            this.m_tlpBandStop.ResumeLayout(false);
            this.m_tlpBandStart.ResumeLayout(false);
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            this.m_grpProcessingBlock.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
