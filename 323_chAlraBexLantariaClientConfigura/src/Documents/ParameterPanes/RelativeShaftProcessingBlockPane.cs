/*
 * Edits one dual-shaft relative processing block: its name, description, disabled state, block ID,
 * and the processing block that feeds each of its X and Y channels. BindParameters connects the
 * block's properties to the controls, UnbindParameters removes those bindings, and
 * RegisterControls sets which access roles may edit each control. When a channel's processing
 * block changes, a watcher calls CheckDataEntities for that channel. Each orbit, shaft centerline
 * or full spectrum entity on the block is then re-pointed to the new block's data or cleared, and
 * Entities is pulsed so its bindings refresh. The edited block is fetched with GetObject on each
 * call rather than kept in a field.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Winform;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    /// <summary>
    /// Hidden from the designer toolbox because it only works as a pane for an
    /// XmcDualShaftRelativeProcessingBlock.
    /// </summary>
    [ToolboxItem(false)]
    public class RelativeShaftProcessingBlockPane : ParameterBasePane
    {
        /// <summary>
        /// Picks which axis the Check methods inspect; each Check method throws
        /// NotSupportedException for any value other than X or Y.
        /// </summary>
        enum Channel { X = 1, Y = 2 };

        #region Initialization

        /// <summary>
        /// Default constructor
        /// </summary>
        public RelativeShaftProcessingBlockPane()
        {
            // Creates the controls and connects both watchers' ValueChanged events to the handlers
            // below; no binding happens until BindParameters.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Binds all parameters
        /// </summary>
        protected override void BindParameters()
        {
            // GetObject is read again in every method, so the pane always works on whatever block
            // is currently assigned to it.
            var spBlock = GetObject<XmcDualShaftRelativeProcessingBlock>();

            // The choice list is built from every dynamic processing block on the same card as
            // this block.
            var allBlocks = (spBlock.Card.GetProcessingBlocks<XmcDynamicProcessingBlock>());

            // The X and Y setups receive the same collection, so both channels offer the same
            // candidate blocks.
            m_spXChannelSetup.PopulateProcessingBlocks(allBlocks);
            m_spYChannelSetup.PopulateProcessingBlocks(allBlocks);

            // chanel setups
            m_spXChannelSetup.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock));
            // Each setup control is bound to one property, so choosing a block in the Y setup
            // writes YProcessingBlock.
            m_spYChannelSetup.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock));

            // channel setup wathoces
            Binder.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock), m_xProcessingBlockWatcher, true);
            // The watchers observe the same two properties as the setup controls, so a new channel
            // choice raises OnX/OnYProcessingBlockWatcherValueChanged.
            Binder.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock), m_yProcessingBlockWatcher, true);

            // Base bindings run after the channel setups and watchers are in place and before the
            // block ID bindings.
            base.BindParameters();

            // Block ID
            Binder.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.UseAutoUserId), m_txtBlockId.EnabledBindableObj);
            // UseAutoUserId drives the box's enabled state; the disabled text shows AutoUserId,
            // while the enabled text edits CustomUserId.
            Binder.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.AutoUserId), m_txtBlockId.DisabledTextBindableObj, true);
            Binder.Bind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.CustomUserId), m_txtBlockId.EnabledTextBindableObj);
        }

        /// <summary>
        /// Unbinds all parameters
        /// </summary>
        protected override void UnbindParameters()
        {
            // The pane's own bindings are then removed in the reverse of the order BindParameters
            // added them: block ID, then watchers, then channel setups.
            base.UnbindParameters();

            var spBlock = GetObject<XmcDualShaftRelativeProcessingBlock>();

            // Block ID
            Binder.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.UseAutoUserId), m_txtBlockId.EnabledBindableObj);
            // Each Unbind names the same property and target as its Bind, so the pair matches the
            // binding made earlier.
            Binder.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.AutoUserId), m_txtBlockId.DisabledTextBindableObj);
            Binder.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.CustomUserId), m_txtBlockId.EnabledTextBindableObj);

            // channel setup watcher
            Binder.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock), m_xProcessingBlockWatcher);
            // Once the watchers are unbound, later changes to the channel properties no longer
            // re-check the data entities.
            Binder.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock), m_yProcessingBlockWatcher);

            // Channel setups
            m_spXChannelSetup.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock));
            m_spYChannelSetup.Unbind(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock));
        }

        ///<summary>
        /// Registers all controls
        ///</summary>
        protected override void RegisterControls()
        {
            // Every registration below is keyed by this block type together with a property name.
            var spBlockType = typeof(XmcDualShaftRelativeProcessingBlock);

            // Name
            ControlsManager.RegisterControl(m_txtName, nameof(XmcDualShaftRelativeProcessingBlock.Name), spBlockType, BindingType.ReadWrite, LantariaRole.Service);
            // Tag
            ControlsManager.RegisterControl(m_txtDescription, nameof(XmcDualShaftRelativeProcessingBlock.Description), spBlockType, BindingType.ReadWrite, LantariaRole.Service);
            // State
            ControlsManager.RegisterControl(m_edbState, nameof(XmcDualShaftRelativeProcessingBlock.IsDisabled), spBlockType, BindingType.ReadWrite, LantariaRole.Service, LantariaRole.Configurator);
            // Block ID
            ControlsManager.RegisterControl(m_txtBlockId, nameof(XmcDualShaftRelativeProcessingBlock.CustomUserId), spBlockType, BindingType.ReadOnly, LantariaRole.Service);

            // Channel setups
            m_spXChannelSetup.RegisterControls(ControlsManager, nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock));
            // Each channel setup registers its own inner controls under the channel property it
            // edits.
            m_spYChannelSetup.RegisterControls(ControlsManager, nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock));
        }

        /// <summary>
        /// Runs when one channel's processing block changes, and checks only that channel's
        /// references on each entity.
        /// </summary>
        private void CheckDataEntities(Channel channel)
        {
            var spBlock = GetObject<XmcDualShaftRelativeProcessingBlock>();

            // Entities of any type other than the three handled below are left unchanged.
            foreach (var spEntity in spBlock.Entities)
            {
                // The type tests send each entity to the Check method that matches its kind.
                if (spEntity is XmcOrbitDataEntity)
                {
                    CheckOrbit((XmcOrbitDataEntity)spEntity, channel);
                }
                else if (spEntity is XmcShaftCenterlineDataEntity)
                {
                    CheckShaftCenterline((XmcShaftCenterlineDataEntity)spEntity, channel);
                }
                else if (spEntity is XmcFullSpectrumDataEntity)
                {
                    CheckFullSpectrum((XmcFullSpectrumDataEntity)spEntity, channel);
                }
            }
        }

        /// <summary>
        /// Leaves the waveform alone if it is null or already comes from the channel's current
        /// block. Otherwise the waveform is swapped for the one from the same processing path of
        /// the new block.
        /// </summary>
        private static void CheckOrbit(XmcOrbitDataEntity orbitEntity, Channel channel)
        {
            switch (channel)
            {
                case Channel.X:
                    if (orbitEntity.XWaveform != null)
                    {
                        // The current block is read through the entity's own
                        // DualShaftRelativeProcessingBlock reference, not through the pane.
                        if (orbitEntity.XWaveform.ProcessingBlock != orbitEntity.DualShaftRelativeProcessingBlock.XProcessingBlock)
                        {
                            // Example: X moves from block A to B while XWaveform is A's auxiliary
                            // waveform; the Auxiliary case sets it to
                            // B.AuxiliaryProcessing.Waveform. A mode with no case here keeps the
                            // old waveform.
                            switch (orbitEntity.XWaveform.MeasurementMode)
                            {
                                case XmcMeasurementMode.Principal:
                                    orbitEntity.XWaveform = orbitEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.Waveform;
                                    break;
                                case XmcMeasurementMode.Auxiliary:
                                    orbitEntity.XWaveform = orbitEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.AuxiliaryProcessing.Waveform;
                                    break;
                                // Unknown mode has no matching path on the new block, so the
                                // reference is cleared.
                                case XmcMeasurementMode.Unknown:
                                    orbitEntity.XWaveform = null;
                                    break;
                                // Direct mode is also cleared rather than moved to the new block.
                                case XmcMeasurementMode.Direct:
                                    orbitEntity.XWaveform = null;
                                    break;
                            }
                        }
                    }
                    break;
                // Works the same way as the X case, but compares against YProcessingBlock and
                // rewrites YWaveform.
                case Channel.Y:
                    if (orbitEntity.YWaveform != null)
                    {
                        if (orbitEntity.YWaveform.ProcessingBlock != orbitEntity.DualShaftRelativeProcessingBlock.YProcessingBlock)
                        {
                            switch (orbitEntity.YWaveform.MeasurementMode)
                            {
                                case XmcMeasurementMode.Principal:
                                    orbitEntity.YWaveform = orbitEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.Waveform;
                                    break;
                                case XmcMeasurementMode.Auxiliary:
                                    orbitEntity.YWaveform = orbitEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.AuxiliaryProcessing.Waveform;
                                    break;
                                case XmcMeasurementMode.Unknown:
                                    orbitEntity.YWaveform = null;
                                    break;
                                case XmcMeasurementMode.Direct:
                                    orbitEntity.YWaveform = null;
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Reached only if a Channel value other than X or Y is passed in.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A gap reference cannot be moved to another block by mode. A gap taken from a block other
        /// than the channel's current one is simply cleared.
        /// </summary>
        private static void CheckShaftCenterline(XmcShaftCenterlineDataEntity shaftCenterlineEntity, Channel channel)
        {
            switch (channel)
            {
                case Channel.X:
                    if (shaftCenterlineEntity.XGap != null)
                    {
                        // Only a non-null gap from a different block is affected; a gap from the
                        // current block stays as it is.
                        if (shaftCenterlineEntity.XGap.ProcessingBlock != shaftCenterlineEntity.DualShaftRelativeProcessingBlock.XProcessingBlock)
                        {
                            shaftCenterlineEntity.XGap = null;
                        }
                    }
                    break;
                // Follows the X case, using YGap and YProcessingBlock.
                case Channel.Y:
                    if (shaftCenterlineEntity.YGap != null)
                    {
                        if (shaftCenterlineEntity.YGap.ProcessingBlock != shaftCenterlineEntity.DualShaftRelativeProcessingBlock.YProcessingBlock)
                        {
                            shaftCenterlineEntity.YGap = null;
                        }
                    }
                    break;
                default:
                    // Same guard as the other Check methods for unsupported channel values.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Follows the same rules as CheckOrbit but for spectra: a Principal or Auxiliary spectrum
        /// moves to the new block's matching Spectrum. An Unknown or Direct spectrum is cleared.
        /// </summary>
        private static void CheckFullSpectrum(XmcFullSpectrumDataEntity fullSpectrumEntity, Channel channel)
        {
            switch (channel)
            {
                case Channel.X:
                    if (fullSpectrumEntity.XSpectrum != null)
                    {
                        // A spectrum that already belongs to the current X block is kept.
                        if (fullSpectrumEntity.XSpectrum.ProcessingBlock != fullSpectrumEntity.DualShaftRelativeProcessingBlock.XProcessingBlock)
                        {
                            switch (fullSpectrumEntity.XSpectrum.MeasurementMode)
                            {
                                case XmcMeasurementMode.Principal:
                                    // Example: XSpectrum came from block A in principal mode and X
                                    // now uses B; it becomes B.PrincipalProcessing.Spectrum.
                                    fullSpectrumEntity.XSpectrum = fullSpectrumEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.Spectrum;
                                    break;
                                case XmcMeasurementMode.Auxiliary:
                                    fullSpectrumEntity.XSpectrum = fullSpectrumEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.AuxiliaryProcessing.Spectrum;
                                    break;
                                case XmcMeasurementMode.Unknown:
                                    fullSpectrumEntity.XSpectrum = null;
                                    break;
                                case XmcMeasurementMode.Direct:
                                    fullSpectrumEntity.XSpectrum = null;
                                    break;
                            }
                        }
                    }
                    break;
                // Follows the X case, using YSpectrum and YProcessingBlock.
                case Channel.Y:
                    if (fullSpectrumEntity.YSpectrum != null)
                    {
                        if (fullSpectrumEntity.YSpectrum.ProcessingBlock != fullSpectrumEntity.DualShaftRelativeProcessingBlock.YProcessingBlock)
                        {
                            switch (fullSpectrumEntity.YSpectrum.MeasurementMode)
                            {
                                case XmcMeasurementMode.Principal:
                                    fullSpectrumEntity.YSpectrum = fullSpectrumEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.Spectrum;
                                    break;
                                case XmcMeasurementMode.Auxiliary:
                                    fullSpectrumEntity.YSpectrum = fullSpectrumEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.AuxiliaryProcessing.Spectrum;
                                    break;
                                case XmcMeasurementMode.Unknown:
                                    fullSpectrumEntity.YSpectrum = null;
                                    break;
                                case XmcMeasurementMode.Direct:
                                    fullSpectrumEntity.YSpectrum = null;
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Same guard for unsupported channel values.
                    throw new NotSupportedException();
            }
        }

        #region Pane watchers

        /// <summary>
        /// Raised by the X watcher after XProcessingBlock changes. Entity references are corrected
        /// first, and only then is Entities pulsed.
        /// </summary>
        private void OnXProcessingBlockWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            CheckDataEntities(Channel.X);
            // pulse entity watchers
            var spBlock = GetObject<XmcDualShaftRelativeProcessingBlock>();
            // CheckDataEntities assigns properties on entities inside the collection without
            // changing the collection itself. Pulsing Entities lets bindings on it pick up those
            // new references.
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
        }

        /// <summary>
        /// Mirrors the X handler for the Y channel, checking only the Y-side references.
        /// </summary>
        private void OnYProcessingBlockWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            CheckDataEntities(Channel.Y);
            // pulse entity watchers
            var spBlock = GetObject<XmcDualShaftRelativeProcessingBlock>();
            // Pulses Entities after the Y-side references have been corrected.
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
            Binder.Pulse(spBlock, nameof(XmcDualShaftRelativeProcessingBlock.Entities));
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose; base.Dispose always runs
            // afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer container freed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tblMain;
        private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
        private System.Windows.Forms.TableLayoutPanel m_tblTop;
        private System.Windows.Forms.Label label2;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.TableLayoutPanel m_tblChannelSetup;
        /// <summary>
        /// Picks and edits the processing block feeding the X channel; it is bound to
        /// XProcessingBlock.
        /// </summary>
        private XmcDynamicChannelSetup m_spXChannelSetup;
        /// <summary>
        /// The Y counterpart of m_spXChannelSetup, bound to YProcessingBlock.
        /// </summary>
        private XmcDynamicChannelSetup m_spYChannelSetup;
        private System.Windows.Forms.TableLayoutPanel m_tblDescription;
        private LantariaRichTextBox m_txtDescription;
        private System.Windows.Forms.Label m_lblDescription;
        /// <summary>
        /// Shows and edits the block's IsDisabled flag; it is the only control here that the
        /// Configurator role may also edit.
        /// </summary>
        private LantariaEnabledDisabledBox m_edbState;
        /// <summary>
        /// Observes XProcessingBlock, and its ValueChanged event starts the X entity check.
        /// </summary>
        private BindingWatcher m_xProcessingBlockWatcher;
        /// <summary>
        /// Observes YProcessingBlock, and its ValueChanged event starts the Y entity check.
        /// </summary>
        private BindingWatcher m_yProcessingBlockWatcher;
        /// <summary>
        /// Holds both the automatic and the custom block ID, switching between them through its
        /// enabled state.
        /// </summary>
        private LantariaEnablableTextBox m_txtBlockId;
        private System.Windows.Forms.Label m_lblId;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelativeShaftProcessingBlockPane));
            this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblTop = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblId = new System.Windows.Forms.Label();
            this.m_txtBlockId = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tblChannelSetup = new System.Windows.Forms.TableLayoutPanel();
            this.m_spYChannelSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup();
            this.m_spXChannelSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup();
            this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_tblDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_xProcessingBlockWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_yProcessingBlockWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_tblMain.SuspendLayout();
            this.m_tblTop.SuspendLayout();
            this.m_tblChannelSetup.SuspendLayout();
            this.m_tblDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tblMain
            // 
            resources.ApplyResources(this.m_tblMain, "m_tblMain");
            this.m_tblMain.Controls.Add(this.m_tblTop, 0, 0);
            this.m_tblMain.Controls.Add(this.m_tblChannelSetup, 0, 2);
            this.m_tblMain.Name = "m_tblMain";
            // 
            // m_tblTop
            // 
            resources.ApplyResources(this.m_tblTop, "m_tblTop");
            this.m_tblTop.Controls.Add(this.m_lblId, 3, 1);
            this.m_tblTop.Controls.Add(this.m_txtBlockId, 4, 1);
            this.m_tblTop.Controls.Add(this.m_edbState, 4, 0);
            this.m_tblTop.Controls.Add(this.m_lblState, 3, 0);
            this.m_tblTop.Controls.Add(this.m_txtName, 1, 0);
            this.m_tblTop.Controls.Add(this.label2, 0, 0);
            this.m_tblTop.Name = "m_tblTop";
            // 
            // m_lblId
            // 
            resources.ApplyResources(this.m_lblId, "m_lblId");
            this.m_lblId.Name = "m_lblId";
            // 
            // m_txtBlockId
            // 
            resources.ApplyResources(this.m_txtBlockId, "m_txtBlockId");
            this.m_txtBlockId.EnabledToolTip = "Identification of the processing block";
            this.m_txtBlockId.Name = "m_txtBlockId";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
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
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_tblChannelSetup
            // 
            resources.ApplyResources(this.m_tblChannelSetup, "m_tblChannelSetup");
            this.m_tblChannelSetup.Controls.Add(this.m_spYChannelSetup, 1, 0);
            this.m_tblChannelSetup.Controls.Add(this.m_spXChannelSetup, 0, 0);
            this.m_tblChannelSetup.Name = "m_tblChannelSetup";
            // 
            // m_spYChannelSetup
            // 
            resources.ApplyResources(this.m_spYChannelSetup, "m_spYChannelSetup");
            this.m_spYChannelSetup.IsIntegrationCountVisible = true;
            this.m_spYChannelSetup.Name = "m_spYChannelSetup";
            this.m_spYChannelSetup.Title = "Y Channel";
            // 
            // m_spXChannelSetup
            // 
            resources.ApplyResources(this.m_spXChannelSetup, "m_spXChannelSetup");
            this.m_spXChannelSetup.IsIntegrationCountVisible = true;
            this.m_spXChannelSetup.Name = "m_spXChannelSetup";
            this.m_spXChannelSetup.Title = "X Channel";
            // 
            // nSplitter1
            // 
            resources.ApplyResources(this.nSplitter1, "nSplitter1");
            this.nSplitter1.Name = "nSplitter1";
            this.nSplitter1.TabStop = false;
            // 
            // m_tblDescription
            // 
            resources.ApplyResources(this.m_tblDescription, "m_tblDescription");
            this.m_tblDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tblDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tblDescription.Name = "m_tblDescription";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_xProcessingBlockWatcher
            // 
            this.m_xProcessingBlockWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnXProcessingBlockWatcherValueChanged);
            // 
            // m_yProcessingBlockWatcher
            // 
            this.m_yProcessingBlockWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnYProcessingBlockWatcherValueChanged);
            // 
            // RelativeShaftProcessingBlockPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tblMain);
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.m_tblDescription);
            this.MinimumSize = new System.Drawing.Size(734, 504);
            this.Name = "RelativeShaftProcessingBlockPane";
            this.m_tblMain.ResumeLayout(false);
            this.m_tblMain.PerformLayout();
            this.m_tblTop.ResumeLayout(false);
            this.m_tblTop.PerformLayout();
            this.m_tblChannelSetup.ResumeLayout(false);
            this.m_tblDescription.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
