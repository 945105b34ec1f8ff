/*
 * Shows and edits one XmcFilteredOrbitDataEntity as two side-by-side columns of settings, one for
 * the X source and one for the Y source. It fills its own lists from the entity, binds controls to
 * entity properties, and unbinds them again when the pane is released. BindParameters fills the X
 * and Y vector lists from the X and Y blocks of the entity's dual-shaft processing block, then
 * binds the vectors through two BindingWatcher objects. A change reported by either watcher
 * rebuilds the averaging-type list for that side alone. RegisterControls ties each control to an
 * entity property, a binding type and the roles allowed to use it.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes {
    using System;
    using CheckState = System.Windows.Forms.CheckState;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;
    using Nevron.UI.WinForm.Controls;
    using Lantaria.Client.Configurator.Common.ControlsManagement;
    using Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using Lantaria.Client.Configurator.Xmc.Controls;
    using Lantaria.Client.Configurator.Xmc.Properties;
    using Lantaria.Client.Configurator.Xmc.Utils;
    using Lantaria.Client.DalneTorsCommon.DataTypes;
    using Lantaria.Common;
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.Hardware;
    using Lantaria.Configuration.Xmc;
    using Lantaria.Controls;
    using Lantaria.Controls.Binding;
    using LantariaRole = global::ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

    /// <summary>
    /// Represents parameters pane for a <see cref="XmcFilteredOrbitDataEntity"/>.
    /// </summary>
    [ToolboxItem(false)]
    public class FilteredOrbitPane : ParameterBasePane {
        #region Fields

        /// <summary>
        /// Container for designer components; InitializeComponent never assigns it, so it can stay
        /// null and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Nested setup control that receives the names of the two processing blocks through its
        /// own bind and unbind methods.
        /// </summary>
        private XmcDualProcessingBlockSetup m_dpsProcessingBlockSetup;
        private LantariaComboBox m_cbxXVector;
        private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
        private LantariaTextBox m_txtOutputName;
        private System.Windows.Forms.Label m_lblOutputName;
        private System.Windows.Forms.TableLayoutPanel m_tblDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private System.Windows.Forms.Label m_lblXVector;
        private System.Windows.Forms.Label m_lblOutputState;
        private System.Windows.Forms.GroupBox m_gbOrbitProcessing;
        private System.Windows.Forms.TableLayoutPanel m_tblLeft;
        private LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label m_lblYVector;
        private System.Windows.Forms.TableLayoutPanel m_tblMain;
        private LantariaComboBox m_cbxXFrequencyLinesSelection;
        private LantariaComboBox m_cbxXResidualEnergy;
        private System.Windows.Forms.Label m_lblXResidualEnergy;
        private System.Windows.Forms.Label m_lblXFrequencyLinesSelection;
        private LantariaComboBox m_cbxXRectifier;
        private System.Windows.Forms.Label m_lblXRectifier;
        private LantariaCheckBox m_cbxXAddSideBands;
        private System.Windows.Forms.Label m_lblXAddSideBands;
        private System.Windows.Forms.Label m_lblXBandStart;
        private System.Windows.Forms.Label m_lblXBandStop;
        private System.Windows.Forms.Label m_lblXAveragingSetup;
        private System.Windows.Forms.Label m_lblXAveragingType;
        private LantariaComboBox m_cbxXAveragingType;
        private LantariaNumericTextBox m_txtXAveragingSetup;
        private LantariaComboBox m_cbxYFrequencyLinesSelection;
        private System.Windows.Forms.Label m_lblYAveragingSetup;
        private System.Windows.Forms.Label m_lblYAveragingType;
        private System.Windows.Forms.Label m_lblYAddSideBands;
        private System.Windows.Forms.Label m_lblYBandStop;
        private System.Windows.Forms.Label m_lblYBandStart;
        private System.Windows.Forms.Label m_lblYRectifier;
        private System.Windows.Forms.Label m_lblYResidualEnergy;
        private System.Windows.Forms.Label m_lblYFrequencyLinesSelection;
        private LantariaComboBox m_cbxYResidualEnergy;
        private LantariaComboBox m_cbxYRectifier;
        private LantariaComboBox m_cbxYAveragingType;
        private LantariaNumericTextBox m_txtYAveragingSetup;
        private LantariaCheckBox m_cbxYAddSideBands;
        private System.Windows.Forms.TableLayoutPanel m_tblXBandStart;
        private LantariaComboBox m_cbxXBandStartUnit;
        private LantariaNumericTextBox m_txtXBandStart;
        private System.Windows.Forms.TableLayoutPanel m_tblXBandStop;
        private LantariaComboBox m_cbxXBandStopUnit;
        private LantariaNumericTextBox m_txtXBandStop;
        /// <summary>
        /// These two watchers are bound to the entity's XVector and YVector properties; they are
        /// not placed on the form and only raise ValueChanged for the averaging-type refresh.
        /// </summary>
        private BindingWatcher m_xVectorWatcher;
        private BindingWatcher m_yVectorWatcher;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private System.Windows.Forms.TableLayoutPanel m_tblYBandStart;
        private LantariaComboBox m_cbxYBandStartUnit;
        private LantariaNumericTextBox m_txtYBandStart;
        private System.Windows.Forms.TableLayoutPanel m_tblYBandStop;
        private LantariaComboBox m_cbxYBandStopUnit;
        private LantariaNumericTextBox m_txtYBandStop;
        private LantariaComboBox m_cbxYVector;
        private System.Windows.Forms.TableLayoutPanel m_tlpOrbitProcessing;
        private System.Windows.Forms.Label m_lblOutputId;
        /// <summary>
        /// Output id box bound to three entity properties at once: AutomaticName drives its enabled
        /// state, ManualName its disabled text, and Name its enabled text.
        /// </summary>
        private LantariaEnablableTextBox m_txtOutputId;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilteredOrbitPane"/> class.
        /// </summary>
        public FilteredOrbitPane() {
            // Must run first, because it creates the watchers that InitializeWatchers subscribes
            // to; in reverse order the subscription would hit null fields.
            this.InitializeComponent();
            this.InitializeWatchers();
            // Assigned on the closed generic type, so every EnumerationItem<AveragingType> shares
            // this resource manager, including the items built later for both averaging lists;
            // each new pane assigns it again.
            EnumerationItem<AveragingType>.ResourceManager = new ResourceManager(typeof(Resources));
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Binds the parameters.
        /// </summary>
        protected override void BindParameters() {
            // Gets the entity this pane edits; every binding below targets this same instance, and
            // UnbindParameters must fetch the same one to detach.
            XmcFilteredOrbitDataEntity filteredOrbitDataEntity = this.GetObject<XmcFilteredOrbitDataEntity>();

            // The vector lists are rebuilt before the XVector and YVector bindings are made, so
            // both lists hold the candidates of the current blocks when those bindings are set up.
            PopulateVectorDataEntities(this.m_cbxXVector, filteredOrbitDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock);
            PopulateVectorDataEntities(this.m_cbxYVector, filteredOrbitDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock);

            // The nested setup control binds the entity's ProcessingBlock1Name and
            // ProcessingBlock2Name properties itself; this pane passes only the entity and the
            // property names.
            this.m_dpsProcessingBlockSetup.BindProcessingBlock1Name(filteredOrbitDataEntity, "ProcessingBlock1Name");
            this.m_dpsProcessingBlockSetup.BindProcessingBlock2Name(filteredOrbitDataEntity, "ProcessingBlock2Name");

            // Binding the vectors to watchers rather than straight to the combo boxes lets
            // OnXVectorValueChanged and OnYVectorValueChanged react when a vector changes.
            Binder.Bind(filteredOrbitDataEntity, "XVector", this.m_xVectorWatcher, true);
            Binder.Bind(filteredOrbitDataEntity, "YVector", this.m_yVectorWatcher, true);

            // The base class binds the controls it knows; the output id box, registered with
            // BindingType.None, is bound by hand just after.
            base.BindParameters();

            // Three separate bindings drive the composite output id box: whether it is enabled,
            // the text shown when disabled, and the text shown when enabled.
            Binder.Bind(filteredOrbitDataEntity, "AutomaticName", this.m_txtOutputId.EnabledBindableObj);
            Binder.Bind(filteredOrbitDataEntity, "ManualName", this.m_txtOutputId.DisabledTextBindableObj, true);
            Binder.Bind(filteredOrbitDataEntity, "Name", this.m_txtOutputId.EnabledTextBindableObj);
        }

        /// <summary>
        /// Unbinds the parameters.
        /// </summary>
        protected override void UnbindParameters() {
            XmcFilteredOrbitDataEntity filteredOrbitDataEntity = this.GetObject<XmcFilteredOrbitDataEntity>();

            // Detaches the output id bindings first, reversing the order used when binding.
            Binder.Unbind(filteredOrbitDataEntity, "AutomaticName", this.m_txtOutputId.EnabledBindableObj);
            Binder.Unbind(filteredOrbitDataEntity, "ManualName", this.m_txtOutputId.DisabledTextBindableObj);
            Binder.Unbind(filteredOrbitDataEntity, "Name", this.m_txtOutputId.EnabledTextBindableObj);

            // Base unbinding runs between the manual output id unbinds and the remaining custom
            // unbinds.
            base.UnbindParameters();

            // Pairs with the name bindings made in BindParameters through the nested setup
            // control.
            this.m_dpsProcessingBlockSetup.UnbindProcessingBlock1Name(filteredOrbitDataEntity, "ProcessBlock1Name");
            this.m_dpsProcessingBlockSetup.UnbindProcessingBlock2Name(filteredOrbitDataEntity, "ProcessBlock2Name");

            // Detaching the watchers stops them from raising ValueChanged into this pane once the
            // entity is no longer shown.
            Binder.Unbind(filteredOrbitDataEntity, "XVector", this.m_xVectorWatcher);
            Binder.Unbind(filteredOrbitDataEntity, "YVector", this.m_yVectorWatcher);

            // Empties the vector, frequency-line, rectifier, residual-energy and averaging-type
            // lists of both sides, so no items from this entity remain when another one is bound.
            m_cbxXVector.ListBoxItems.Clear();
            m_cbxYVector.ListBoxItems.Clear();
            m_cbxXFrequencyLinesSelection.ListBoxItems.Clear();
            m_cbxXRectifier.ListBoxItems.Clear();
            m_cbxXResidualEnergy.ListBoxItems.Clear();
            m_cbxXAveragingType.ListBoxItems.Clear();
            m_cbxYFrequencyLinesSelection.ListBoxItems.Clear();
            m_cbxYRectifier.ListBoxItems.Clear();
            m_cbxYResidualEnergy.ListBoxItems.Clear();
            m_cbxYAveragingType.ListBoxItems.Clear();
        }

        /// <summary>
        /// Registers the controls.
        /// </summary>
        protected override void RegisterControls() {
            // All registrations use the entity type and the Service role; only the state box also
            // admits the Configurator role.
            Type type = typeof(XmcFilteredOrbitDataEntity);

            this.ControlsManager.RegisterControl(this.m_txtOutputName, "Name", type, BindingType.ReadWrite, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtDescription, "Description", type, BindingType.ReadWrite, LantariaRole.Service);
            // State box registration is read-write and also lists LantariaRole.Configurator.
            this.ControlsManager.RegisterControl(this.m_edbState, "Enabled", type, BindingType.ReadWrite, LantariaRole.Service, LantariaRole.Configurator);
            this.ControlsManager.RegisterControl(this.m_cbxXVector, "XVector", type, BindingType.ReadWrite, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYVector, "YVector", type, BindingType.ReadWrite, LantariaRole.Service);
            // The processing fields of both sides, from line selection to averaging count, are
            // registered ReadOnly, while name, description, state and the two vectors are
            // ReadWrite.
            this.ControlsManager.RegisterControl(this.m_cbxXFrequencyLinesSelection, "LinesSelectionMethod", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxXRectifier, "Rectifier", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtXBandStart, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtXBandStop, "UpperBandStop", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxXBandStartUnit, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxXBandStopUnit, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxXAddSideBands, "LowerBandIncludeSidebands", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxXResidualEnergy, "ConsiderEnergyOutsideOfBand", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtXAveragingSetup, "AveragingCount", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYFrequencyLinesSelection, "LinesSelectionMethod", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYRectifier, "Rectifier", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtYBandStart, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtYBandStop, "UpperBandStop", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYBandStartUnit, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYBandStopUnit, "LowerBandStart", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYAddSideBands, "LowerBandIncludeSidebands", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_cbxYResidualEnergy, "ConsiderEnergyOutsideOfBand", type, BindingType.ReadOnly, LantariaRole.Service);
            this.ControlsManager.RegisterControl(this.m_txtYAveragingSetup, "AveragingCount", type, BindingType.ReadOnly, LantariaRole.Service);
            // Registered with BindingType.None because BindParameters binds this box by hand
            // through its three bindable objects.
            this.ControlsManager.RegisterControl(this.m_txtOutputId, "Name", type, BindingType.None, LantariaRole.Service);
        }
        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Called once from the constructor; the subscriptions last as long as the pane, while bind
        /// and unbind only attach and detach the watchers.
        /// </summary>
        private void InitializeWatchers() {
            m_xVectorWatcher.ValueChanged += this.OnXVectorValueChanged;
            m_yVectorWatcher.ValueChanged += this.OnYVectorValueChanged;
        }

        /// <summary>
        /// Fires whenever the XVector watcher reports a new value and rebuilds only the X
        /// averaging-type list.
        /// </summary>
        private void OnXVectorValueChanged(Object sender, EventArgs e) {
            PopulateXAveragingType();
        }

        private void OnYVectorValueChanged(Object sender, EventArgs e) {
            PopulateYAveragingType();
        }

        /// <summary>
        /// Static helper that only needs the target combo box and a processing block; a null block
        /// leaves the list empty after clearing it.
        /// </summary>
        private static void PopulateVectorDataEntities(LantariaComboBox comboBox, ProcessingBlock processingBlock) {

            // Clearing first means repeated calls replace the list and never append to what was
            // there before.
            comboBox.ListBoxItems.Clear();

            if(processingBlock != null) {

                // Only entities in XmcMeasurementMode.Principal are offered. Vectors come first,
                // then phasors. Union drops any entity that appears in both sets under default
                // equality, so no item is listed twice.
                IEnumerable<XmcMachineStaticDataEntity> entities = processingBlock.GetEntities<XmcMachineVectorDataEntity>().Values.Where(w => w.MeasurementMode == XmcMeasurementMode.Principal).Select(e => (XmcMachineStaticDataEntity)e).Union(
                    processingBlock.GetEntities<XmcMachinePhasorDataEntity>().Values.Where(w => w.MeasurementMode == XmcMeasurementMode.Principal).Select(e => (XmcMachineStaticDataEntity)e));

                // Each item shows the entity name and carries the entity itself in Tag, so a
                // selection can be traced back to the entity.
                foreach(XmcMachineStaticDataEntity entity in entities) {
                    NListBoxItem nlbi = new NListBoxItem { Text = entity.Name, Tag = entity };
                    comboBox.ListBoxItems.Add(nlbi);
                }
            }
        }

        /// <summary>
        /// Rebuilds the X averaging choices from the currently bound XVector; if XVector is null
        /// the list stays empty and nothing is selected.
        /// </summary>
        private void PopulateXAveragingType() {
            XmcFilteredOrbitDataEntity filteredOrbitDataEntity = this.GetObject<XmcFilteredOrbitDataEntity>();

            m_cbxXAveragingType.ListBoxItems.Clear();

            if(filteredOrbitDataEntity.XVector != null) {
                // A vector whose Extraction is an XmcFrequencyDomainExtraction counts as a phasor
                // filter; that flag and the vector's data and output type decide which averaging
                // types XmcHelper returns.
                bool isFilterForPhasors = filteredOrbitDataEntity.XVector.Extraction is XmcFrequencyDomainExtraction;
                // Each valid AveragingType is wrapped in an EnumerationItem to get its display
                // text; the item shows that text and carries the raw enum value in Tag.
                foreach(EnumerationItem<AveragingType> value in XmcHelper.GetValidAveragingTypes(XmcHelper.GetDataAndOutputType(filteredOrbitDataEntity.XVector), isFilterForPhasors).Select(t => new EnumerationItem<AveragingType>(t))) {
                    NListBoxItem nlbi = new NListBoxItem { Text = value.DisplayText, Tag = value.Value };
                    m_cbxXAveragingType.ListBoxItems.Add(nlbi);
                }
                // After the list is rebuilt, the selection is set to the averaging type XmcHelper
                // reads from the vector, so the shown choice follows the vector's current setup.
                m_cbxXAveragingType.SelectedItem = XmcHelper.GetAveragingType(filteredOrbitDataEntity.XVector);
            }
        }

        /// <summary>
        /// Same steps as PopulateXAveragingType, but on YVector and the Y list.
        /// </summary>
        private void PopulateYAveragingType() {

            XmcFilteredOrbitDataEntity filteredOrbitDataEntity = this.GetObject<XmcFilteredOrbitDataEntity>();

            m_cbxYAveragingType.ListBoxItems.Clear();

            if(filteredOrbitDataEntity.YVector != null) {
                // Phasor filtering on the Y side likewise depends on whether YVector's extraction
                // is frequency-domain.
                bool isFilterForPhasors = filteredOrbitDataEntity.YVector.Extraction is XmcFrequencyDomainExtraction;
                foreach(EnumerationItem<AveragingType> value in XmcHelper.GetValidAveragingTypes(XmcHelper.GetDataAndOutputType(filteredOrbitDataEntity.YVector), isFilterForPhasors).Select(t => new EnumerationItem<AveragingType>(t))) {
                    NListBoxItem nlbi = new NListBoxItem { Text = value.DisplayText, Tag = value.Value };
                    m_cbxYAveragingType.ListBoxItems.Add(nlbi);
                }
                // Selects the Y vector's current averaging type among the rebuilt items.
                m_cbxYAveragingType.SelectedItem = XmcHelper.GetAveragingType(filteredOrbitDataEntity.YVector);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Disposes the component container only on an explicit Dispose call and only if it
            // exists; base.Dispose still runs in every case.
            if( disposing && components != null ) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FilteredOrbitPane));
            this.m_cbxXVector = new LantariaComboBox();
            this.nSplitter1 = new NSplitter();
            this.m_txtOutputName = new LantariaTextBox();
            this.m_lblOutputName = new Label();
            this.m_tblDescription = new TableLayoutPanel();
            this.m_lblDescription = new Label();
            this.m_txtDescription = new LantariaRichTextBox();
            this.m_lblXVector = new Label();
            this.m_lblOutputState = new Label();
            this.m_gbOrbitProcessing = new GroupBox();
            this.m_tblLeft = new TableLayoutPanel();
            this.m_tblXBandStop = new TableLayoutPanel();
            this.m_cbxXBandStopUnit = new LantariaComboBox();
            this.m_txtXBandStop = new LantariaNumericTextBox();
            this.m_cbxYAveragingType = new LantariaComboBox();
            this.m_txtYAveragingSetup = new LantariaNumericTextBox();
            this.m_cbxYAddSideBands = new LantariaCheckBox();
            this.m_cbxYRectifier = new LantariaComboBox();
            this.m_cbxYResidualEnergy = new LantariaComboBox();
            this.m_lblYAveragingSetup = new Label();
            this.m_lblYAveragingType = new Label();
            this.m_lblYAddSideBands = new Label();
            this.m_lblYBandStop = new Label();
            this.m_lblYBandStart = new Label();
            this.m_lblYRectifier = new Label();
            this.m_lblYResidualEnergy = new Label();
            this.m_lblYFrequencyLinesSelection = new Label();
            this.m_cbxYFrequencyLinesSelection = new LantariaComboBox();
            this.m_lblXAveragingSetup = new Label();
            this.m_lblXAveragingType = new Label();
            this.m_cbxXAveragingType = new LantariaComboBox();
            this.m_txtXAveragingSetup = new LantariaNumericTextBox();
            this.m_lblXBandStop = new Label();
            this.m_lblXBandStart = new Label();
            this.m_cbxXAddSideBands = new LantariaCheckBox();
            this.m_lblXAddSideBands = new Label();
            this.m_cbxXRectifier = new LantariaComboBox();
            this.m_lblXRectifier = new Label();
            this.m_lblXFrequencyLinesSelection = new Label();
            this.m_lblXResidualEnergy = new Label();
            this.m_cbxXResidualEnergy = new LantariaComboBox();
            this.m_cbxXFrequencyLinesSelection = new LantariaComboBox();
            this.m_edbState = new LantariaEnabledDisabledBox();
            this.m_lblYVector = new Label();
            this.m_tblXBandStart = new TableLayoutPanel();
            this.m_cbxXBandStartUnit = new LantariaComboBox();
            this.m_txtXBandStart = new LantariaNumericTextBox();
            this.m_tblMain = new TableLayoutPanel();
            this.m_dpsProcessingBlockSetup = new XmcDualProcessingBlockSetup();
            this.m_xVectorWatcher = new BindingWatcher();
            this.m_yVectorWatcher = new BindingWatcher();
            this.m_tlpRight = new TableLayoutPanel();
            this.m_tblYBandStop = new TableLayoutPanel();
            this.m_cbxYBandStopUnit = new LantariaComboBox();
            this.m_txtYBandStop = new LantariaNumericTextBox();
            this.m_tblYBandStart = new TableLayoutPanel();
            this.m_cbxYBandStartUnit = new LantariaComboBox();
            this.m_txtYBandStart = new LantariaNumericTextBox();
            this.m_cbxYVector = new LantariaComboBox();
            this.m_tlpOrbitProcessing = new TableLayoutPanel();
            this.m_lblOutputId = new Label();
            this.m_txtOutputId = new LantariaEnablableTextBox();
            
            this.m_tblDescription.SuspendLayout();
            this.m_gbOrbitProcessing.SuspendLayout();
            this.m_tblLeft.SuspendLayout();
            this.m_tblXBandStop.SuspendLayout();
            this.m_tblXBandStart.SuspendLayout();
            this.m_tblMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            this.m_tblYBandStop.SuspendLayout();
            this.m_tblYBandStart.SuspendLayout();
            this.m_tlpOrbitProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbxXVector
            // 
            resources.ApplyResources(this.m_cbxXVector, "m_cbxXVector");
            this.m_cbxXVector.DropDownWidth = 0;
            this.m_cbxXVector.Editable = false;
            this.m_cbxXVector.FieldReadOnly = false;
            this.m_cbxXVector.ImageList = null;
            this.m_cbxXVector.Name = "m_cbxXVector";
            this.m_cbxXVector.SelectedIndex = -1;
            this.m_cbxXVector.SelectedItem = null;
            this.m_cbxXVector.SelectedValue = null;
            this.m_cbxXVector.Sorted = false;
            this.m_cbxXVector.UseAutoDropDownWidth = true;
            this.m_cbxXVector.UseAutoFill = true;
            // 
            // nSplitter1
            // 
            resources.ApplyResources(this.nSplitter1, "nSplitter1");
            this.nSplitter1.MinimumSize = new Size(34, 5);
            this.nSplitter1.Name = "nSplitter1";
            this.nSplitter1.TabStop = false;
            // 
            // m_txtOutputName
            // 
            resources.ApplyResources(this.m_txtOutputName, "m_txtOutputName");
            this.m_txtOutputName.FieldReadOnly = false;
            this.m_txtOutputName.InformationMessage = "";
            this.m_txtOutputName.IsForwardNavigation = false;
            this.m_txtOutputName.Name = "m_txtOutputName";
            this.m_txtOutputName.NavigationName = null;
            this.m_txtOutputName.ReadOnly = false;
            this.m_txtOutputName.ShowNavigation = false;
            this.m_txtOutputName.UseSystemPasswordChar = false;
            // 
            // m_lblOutputName
            // 
            resources.ApplyResources(this.m_lblOutputName, "m_lblOutputName");
            this.m_lblOutputName.Name = "m_lblOutputName";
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
            this.m_txtDescription.HiglightColor = RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_lblXVector
            // 
            resources.ApplyResources(this.m_lblXVector, "m_lblXVector");
            this.m_lblXVector.Name = "m_lblXVector";
            // 
            // m_lblOutputState
            // 
            resources.ApplyResources(this.m_lblOutputState, "m_lblOutputState");
            this.m_lblOutputState.Name = "m_lblOutputState";
            // 
            // m_gbOrbitProcessing
            // 
            this.m_gbOrbitProcessing.Controls.Add(this.m_tlpOrbitProcessing);
            resources.ApplyResources(this.m_gbOrbitProcessing, "m_gbOrbitProcessing");
            this.m_gbOrbitProcessing.Name = "m_gbOrbitProcessing";
            this.m_gbOrbitProcessing.TabStop = false;
            // 
            // m_tblLeft
            // 
            resources.ApplyResources(this.m_tblLeft, "m_tblLeft");
            this.m_tblLeft.Controls.Add(this.m_tblXBandStop, 1, 8);
            this.m_tblLeft.Controls.Add(this.m_lblXAveragingSetup, 0, 11);
            this.m_tblLeft.Controls.Add(this.m_lblXAveragingType, 0, 10);
            this.m_tblLeft.Controls.Add(this.m_cbxXAveragingType, 1, 11);
            this.m_tblLeft.Controls.Add(this.m_txtXAveragingSetup, 1, 10);
            this.m_tblLeft.Controls.Add(this.m_lblXBandStop, 0, 8);
            this.m_tblLeft.Controls.Add(this.m_lblXBandStart, 0, 7);
            this.m_tblLeft.Controls.Add(this.m_cbxXAddSideBands, 1, 9);
            this.m_tblLeft.Controls.Add(this.m_lblXAddSideBands, 0, 9);
            this.m_tblLeft.Controls.Add(this.m_cbxXRectifier, 1, 6);
            this.m_tblLeft.Controls.Add(this.m_lblXRectifier, 0, 6);
            this.m_tblLeft.Controls.Add(this.m_lblXFrequencyLinesSelection, 0, 4);
            this.m_tblLeft.Controls.Add(this.m_lblXResidualEnergy, 0, 5);
            this.m_tblLeft.Controls.Add(this.m_cbxXResidualEnergy, 1, 5);
            this.m_tblLeft.Controls.Add(this.m_cbxXFrequencyLinesSelection, 1, 4);
            this.m_tblLeft.Controls.Add(this.m_cbxXVector, 1, 3);
            this.m_tblLeft.Controls.Add(this.m_txtOutputName, 1, 0);
            this.m_tblLeft.Controls.Add(this.m_lblOutputName, 0, 0);
            this.m_tblLeft.Controls.Add(this.m_lblXVector, 0, 3);
            this.m_tblLeft.Controls.Add(this.m_tblXBandStart, 1, 7);
            this.m_tblLeft.Name = "m_tblLeft";
            // 
            // m_tblXBandStop
            // 
            resources.ApplyResources(this.m_tblXBandStop, "m_tblXBandStop");
            this.m_tblXBandStop.Controls.Add(this.m_cbxXBandStopUnit, 1, 0);
            this.m_tblXBandStop.Controls.Add(this.m_txtXBandStop, 0, 0);
            this.m_tblXBandStop.Name = "m_tblXBandStop";
            // 
            // m_cbxXBandStopUnit
            // 
            resources.ApplyResources(this.m_cbxXBandStopUnit, "m_cbxXBandStopUnit");
            this.m_cbxXBandStopUnit.DropDownWidth = 0;
            this.m_cbxXBandStopUnit.Editable = false;
            this.m_cbxXBandStopUnit.FieldReadOnly = false;
            this.m_cbxXBandStopUnit.ImageList = null;
            this.m_cbxXBandStopUnit.Name = "m_cbxXBandStopUnit";
            this.m_cbxXBandStopUnit.SelectedIndex = -1;
            this.m_cbxXBandStopUnit.SelectedItem = null;
            this.m_cbxXBandStopUnit.SelectedValue = null;
            this.m_cbxXBandStopUnit.Sorted = false;
            this.m_cbxXBandStopUnit.UseAutoDropDownWidth = true;
            this.m_cbxXBandStopUnit.UseAutoFill = false;
            // 
            // m_txtXBandStop
            // 
            resources.ApplyResources(this.m_txtXBandStop, "m_txtXBandStop");
            this.m_txtXBandStop.FieldReadOnly = false;
            this.m_txtXBandStop.InformationMessage = "";
            this.m_txtXBandStop.IsForwardNavigation = false;
            this.m_txtXBandStop.Max = 3.4028234663852886E+38;
            this.m_txtXBandStop.Min = -3.4028234663852886E+38;
            this.m_txtXBandStop.Name = "m_txtXBandStop";
            this.m_txtXBandStop.NavigationName = null;
            this.m_txtXBandStop.NumericType = NumericType.Single;
            this.m_txtXBandStop.ReadOnly = false;
            this.m_txtXBandStop.ShowNavigation = false;
            this.m_txtXBandStop.UseSystemPasswordChar = false;
            // 
            // m_cbxYAveragingType
            // 
            resources.ApplyResources(this.m_cbxYAveragingType, "m_cbxYAveragingType");
            this.m_cbxYAveragingType.DropDownWidth = 0;
            this.m_cbxYAveragingType.Editable = false;
            this.m_cbxYAveragingType.FieldReadOnly = false;
            this.m_cbxYAveragingType.ImageList = null;
            this.m_cbxYAveragingType.Name = "m_cbxYAveragingType";
            this.m_cbxYAveragingType.SelectedIndex = -1;
            this.m_cbxYAveragingType.SelectedItem = null;
            this.m_cbxYAveragingType.SelectedValue = null;
            this.m_cbxYAveragingType.Sorted = false;
            this.m_cbxYAveragingType.UseAutoDropDownWidth = true;
            this.m_cbxYAveragingType.UseAutoFill = true;
            // 
            // m_txtYAveragingSetup
            // 
            resources.ApplyResources(this.m_txtYAveragingSetup, "m_txtYAveragingSetup");
            this.m_txtYAveragingSetup.FieldReadOnly = false;
            this.m_txtYAveragingSetup.InformationMessage = "";
            this.m_txtYAveragingSetup.IsForwardNavigation = false;
            this.m_txtYAveragingSetup.Max = 2147483647D;
            this.m_txtYAveragingSetup.Min = -2147483648D;
            this.m_txtYAveragingSetup.Name = "m_txtYAveragingSetup";
            this.m_txtYAveragingSetup.NavigationName = null;
            this.m_txtYAveragingSetup.NumericType = NumericType.Int32;
            this.m_txtYAveragingSetup.ReadOnly = false;
            this.m_txtYAveragingSetup.ShowNavigation = false;
            this.m_txtYAveragingSetup.UseSystemPasswordChar = false;
            // 
            // m_cbxYAddSideBands
            // 
            this.m_cbxYAddSideBands.ButtonProperties.BorderOffset = 2;
            this.m_cbxYAddSideBands.Checked = true;
            this.m_cbxYAddSideBands.CheckState = CheckState.Checked;
            resources.ApplyResources(this.m_cbxYAddSideBands, "m_cbxYAddSideBands");
            this.m_cbxYAddSideBands.Name = "m_cbxYAddSideBands";
            // 
            // m_cbxYRectifier
            // 
            resources.ApplyResources(this.m_cbxYRectifier, "m_cbxYRectifier");
            this.m_cbxYRectifier.DropDownWidth = 0;
            this.m_cbxYRectifier.Editable = false;
            this.m_cbxYRectifier.FieldReadOnly = false;
            this.m_cbxYRectifier.ImageList = null;
            this.m_cbxYRectifier.Name = "m_cbxYRectifier";
            this.m_cbxYRectifier.SelectedIndex = -1;
            this.m_cbxYRectifier.SelectedItem = null;
            this.m_cbxYRectifier.SelectedValue = null;
            this.m_cbxYRectifier.Sorted = false;
            this.m_cbxYRectifier.UseAutoDropDownWidth = true;
            this.m_cbxYRectifier.UseAutoFill = true;
            // 
            // m_cbxYResidualEnergy
            // 
            resources.ApplyResources(this.m_cbxYResidualEnergy, "m_cbxYResidualEnergy");
            this.m_cbxYResidualEnergy.DropDownWidth = 0;
            this.m_cbxYResidualEnergy.Editable = false;
            this.m_cbxYResidualEnergy.FieldReadOnly = false;
            this.m_cbxYResidualEnergy.ImageList = null;
            this.m_cbxYResidualEnergy.Name = "m_cbxYResidualEnergy";
            this.m_cbxYResidualEnergy.SelectedIndex = -1;
            this.m_cbxYResidualEnergy.SelectedItem = null;
            this.m_cbxYResidualEnergy.SelectedValue = null;
            this.m_cbxYResidualEnergy.Sorted = false;
            this.m_cbxYResidualEnergy.UseAutoDropDownWidth = true;
            this.m_cbxYResidualEnergy.UseAutoFill = true;
            // 
            // m_lblYAveragingSetup
            // 
            resources.ApplyResources(this.m_lblYAveragingSetup, "m_lblYAveragingSetup");
            this.m_lblYAveragingSetup.Name = "m_lblYAveragingSetup";
            // 
            // m_lblYAveragingType
            // 
            resources.ApplyResources(this.m_lblYAveragingType, "m_lblYAveragingType");
            this.m_lblYAveragingType.Name = "m_lblYAveragingType";
            // 
            // m_lblYAddSideBands
            // 
            resources.ApplyResources(this.m_lblYAddSideBands, "m_lblYAddSideBands");
            this.m_lblYAddSideBands.Name = "m_lblYAddSideBands";
            // 
            // m_lblYBandStop
            // 
            resources.ApplyResources(this.m_lblYBandStop, "m_lblYBandStop");
            this.m_lblYBandStop.Name = "m_lblYBandStop";
            // 
            // m_lblYBandStart
            // 
            resources.ApplyResources(this.m_lblYBandStart, "m_lblYBandStart");
            this.m_lblYBandStart.Name = "m_lblYBandStart";
            // 
            // m_lblYRectifier
            // 
            resources.ApplyResources(this.m_lblYRectifier, "m_lblYRectifier");
            this.m_lblYRectifier.Name = "m_lblYRectifier";
            // 
            // m_lblYResidualEnergy
            // 
            resources.ApplyResources(this.m_lblYResidualEnergy, "m_lblYResidualEnergy");
            this.m_lblYResidualEnergy.Name = "m_lblYResidualEnergy";
            // 
            // m_lblYFrequencyLinesSelection
            // 
            resources.ApplyResources(this.m_lblYFrequencyLinesSelection, "m_lblYFrequencyLinesSelection");
            this.m_lblYFrequencyLinesSelection.Name = "m_lblYFrequencyLinesSelection";
            // 
            // m_cbxYFrequencyLinesSelection
            // 
            resources.ApplyResources(this.m_cbxYFrequencyLinesSelection, "m_cbxYFrequencyLinesSelection");
            this.m_cbxYFrequencyLinesSelection.DropDownWidth = 0;
            this.m_cbxYFrequencyLinesSelection.Editable = false;
            this.m_cbxYFrequencyLinesSelection.FieldReadOnly = false;
            this.m_cbxYFrequencyLinesSelection.ImageList = null;
            this.m_cbxYFrequencyLinesSelection.Name = "m_cbxYFrequencyLinesSelection";
            this.m_cbxYFrequencyLinesSelection.SelectedIndex = -1;
            this.m_cbxYFrequencyLinesSelection.SelectedItem = null;
            this.m_cbxYFrequencyLinesSelection.SelectedValue = null;
            this.m_cbxYFrequencyLinesSelection.Sorted = false;
            this.m_cbxYFrequencyLinesSelection.UseAutoDropDownWidth = true;
            this.m_cbxYFrequencyLinesSelection.UseAutoFill = false;
            // 
            // m_lblXAveragingSetup
            // 
            resources.ApplyResources(this.m_lblXAveragingSetup, "m_lblXAveragingSetup");
            this.m_lblXAveragingSetup.Name = "m_lblXAveragingSetup";
            // 
            // m_lblXAveragingType
            // 
            resources.ApplyResources(this.m_lblXAveragingType, "m_lblXAveragingType");
            this.m_lblXAveragingType.Name = "m_lblXAveragingType";
            // 
            // m_cbxXAveragingType
            // 
            resources.ApplyResources(this.m_cbxXAveragingType, "m_cbxXAveragingType");
            this.m_cbxXAveragingType.DropDownWidth = 0;
            this.m_cbxXAveragingType.Editable = false;
            this.m_cbxXAveragingType.FieldReadOnly = false;
            this.m_cbxXAveragingType.ImageList = null;
            this.m_cbxXAveragingType.Name = "m_cbxXAveragingType";
            this.m_cbxXAveragingType.SelectedIndex = -1;
            this.m_cbxXAveragingType.SelectedItem = null;
            this.m_cbxXAveragingType.SelectedValue = null;
            this.m_cbxXAveragingType.Sorted = false;
            this.m_cbxXAveragingType.UseAutoDropDownWidth = true;
            this.m_cbxXAveragingType.UseAutoFill = true;
            // 
            // m_txtXAveragingSetup
            // 
            resources.ApplyResources(this.m_txtXAveragingSetup, "m_txtXAveragingSetup");
            this.m_txtXAveragingSetup.FieldReadOnly = false;
            this.m_txtXAveragingSetup.InformationMessage = "";
            this.m_txtXAveragingSetup.IsForwardNavigation = false;
            this.m_txtXAveragingSetup.Max = 2147483647D;
            this.m_txtXAveragingSetup.Min = -2147483648D;
            this.m_txtXAveragingSetup.Name = "m_txtXAveragingSetup";
            this.m_txtXAveragingSetup.NavigationName = null;
            this.m_txtXAveragingSetup.NumericType = NumericType.Int32;
            this.m_txtXAveragingSetup.ReadOnly = false;
            this.m_txtXAveragingSetup.ShowNavigation = false;
            this.m_txtXAveragingSetup.UseSystemPasswordChar = false;
            // 
            // m_lblXBandStop
            // 
            resources.ApplyResources(this.m_lblXBandStop, "m_lblXBandStop");
            this.m_lblXBandStop.Name = "m_lblXBandStop";
            // 
            // m_lblXBandStart
            // 
            resources.ApplyResources(this.m_lblXBandStart, "m_lblXBandStart");
            this.m_lblXBandStart.Name = "m_lblXBandStart";
            // 
            // m_cbxXAddSideBands
            // 
            this.m_cbxXAddSideBands.ButtonProperties.BorderOffset = 2;
            this.m_cbxXAddSideBands.Checked = true;
            this.m_cbxXAddSideBands.CheckState = CheckState.Checked;
            resources.ApplyResources(this.m_cbxXAddSideBands, "m_cbxXAddSideBands");
            this.m_cbxXAddSideBands.Name = "m_cbxXAddSideBands";
            // 
            // m_lblXAddSideBands
            // 
            resources.ApplyResources(this.m_lblXAddSideBands, "m_lblXAddSideBands");
            this.m_lblXAddSideBands.Name = "m_lblXAddSideBands";
            // 
            // m_cbxXRectifier
            // 
            resources.ApplyResources(this.m_cbxXRectifier, "m_cbxXRectifier");
            this.m_cbxXRectifier.DropDownWidth = 0;
            this.m_cbxXRectifier.Editable = false;
            this.m_cbxXRectifier.FieldReadOnly = false;
            this.m_cbxXRectifier.ImageList = null;
            this.m_cbxXRectifier.Name = "m_cbxXRectifier";
            this.m_cbxXRectifier.SelectedIndex = -1;
            this.m_cbxXRectifier.SelectedItem = null;
            this.m_cbxXRectifier.SelectedValue = null;
            this.m_cbxXRectifier.Sorted = false;
            this.m_cbxXRectifier.UseAutoDropDownWidth = true;
            this.m_cbxXRectifier.UseAutoFill = true;
            // 
            // m_lblXRectifier
            // 
            resources.ApplyResources(this.m_lblXRectifier, "m_lblXRectifier");
            this.m_lblXRectifier.Name = "m_lblXRectifier";
            // 
            // m_lblXFrequencyLinesSelection
            // 
            resources.ApplyResources(this.m_lblXFrequencyLinesSelection, "m_lblXFrequencyLinesSelection");
            this.m_lblXFrequencyLinesSelection.Name = "m_lblXFrequencyLinesSelection";
            // 
            // m_lblXResidualEnergy
            // 
            resources.ApplyResources(this.m_lblXResidualEnergy, "m_lblXResidualEnergy");
            this.m_lblXResidualEnergy.Name = "m_lblXResidualEnergy";
            // 
            // m_cbxXResidualEnergy
            // 
            resources.ApplyResources(this.m_cbxXResidualEnergy, "m_cbxXResidualEnergy");
            this.m_cbxXResidualEnergy.DropDownWidth = 0;
            this.m_cbxXResidualEnergy.Editable = false;
            this.m_cbxXResidualEnergy.FieldReadOnly = false;
            this.m_cbxXResidualEnergy.ImageList = null;
            this.m_cbxXResidualEnergy.Name = "m_cbxXResidualEnergy";
            this.m_cbxXResidualEnergy.SelectedIndex = -1;
            this.m_cbxXResidualEnergy.SelectedItem = null;
            this.m_cbxXResidualEnergy.SelectedValue = null;
            this.m_cbxXResidualEnergy.Sorted = false;
            this.m_cbxXResidualEnergy.UseAutoDropDownWidth = true;
            this.m_cbxXResidualEnergy.UseAutoFill = true;
            // 
            // m_cbxXFrequencyLinesSelection
            // 
            resources.ApplyResources(this.m_cbxXFrequencyLinesSelection, "m_cbxXFrequencyLinesSelection");
            this.m_cbxXFrequencyLinesSelection.DropDownWidth = 0;
            this.m_cbxXFrequencyLinesSelection.Editable = false;
            this.m_cbxXFrequencyLinesSelection.FieldReadOnly = false;
            this.m_cbxXFrequencyLinesSelection.ImageList = null;
            this.m_cbxXFrequencyLinesSelection.Name = "m_cbxXFrequencyLinesSelection";
            this.m_cbxXFrequencyLinesSelection.SelectedIndex = -1;
            this.m_cbxXFrequencyLinesSelection.SelectedItem = null;
            this.m_cbxXFrequencyLinesSelection.SelectedValue = null;
            this.m_cbxXFrequencyLinesSelection.Sorted = false;
            this.m_cbxXFrequencyLinesSelection.UseAutoDropDownWidth = true;
            this.m_cbxXFrequencyLinesSelection.UseAutoFill = false;
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblYVector
            // 
            resources.ApplyResources(this.m_lblYVector, "m_lblYVector");
            this.m_lblYVector.Name = "m_lblYVector";
            // 
            // m_tblXBandStart
            // 
            resources.ApplyResources(this.m_tblXBandStart, "m_tblXBandStart");
            this.m_tblXBandStart.Controls.Add(this.m_cbxXBandStartUnit, 1, 0);
            this.m_tblXBandStart.Controls.Add(this.m_txtXBandStart, 0, 0);
            this.m_tblXBandStart.Name = "m_tblXBandStart";
            // 
            // m_cbxXBandStartUnit
            // 
            resources.ApplyResources(this.m_cbxXBandStartUnit, "m_cbxXBandStartUnit");
            this.m_cbxXBandStartUnit.DropDownWidth = 0;
            this.m_cbxXBandStartUnit.Editable = false;
            this.m_cbxXBandStartUnit.FieldReadOnly = false;
            this.m_cbxXBandStartUnit.ImageList = null;
            this.m_cbxXBandStartUnit.Name = "m_cbxXBandStartUnit";
            this.m_cbxXBandStartUnit.SelectedIndex = -1;
            this.m_cbxXBandStartUnit.SelectedItem = null;
            this.m_cbxXBandStartUnit.SelectedValue = null;
            this.m_cbxXBandStartUnit.Sorted = false;
            this.m_cbxXBandStartUnit.UseAutoDropDownWidth = true;
            this.m_cbxXBandStartUnit.UseAutoFill = false;
            // 
            // m_txtXBandStart
            // 
            resources.ApplyResources(this.m_txtXBandStart, "m_txtXBandStart");
            this.m_txtXBandStart.FieldReadOnly = false;
            this.m_txtXBandStart.InformationMessage = "";
            this.m_txtXBandStart.IsForwardNavigation = false;
            this.m_txtXBandStart.Max = 3.4028234663852886E+38;
            this.m_txtXBandStart.Min = -3.4028234663852886E+38;
            this.m_txtXBandStart.Name = "m_txtXBandStart";
            this.m_txtXBandStart.NavigationName = null;
            this.m_txtXBandStart.NumericType = NumericType.Single;
            this.m_txtXBandStart.ReadOnly = false;
            this.m_txtXBandStart.ShowNavigation = false;
            this.m_txtXBandStart.UseSystemPasswordChar = false;
            // 
            // m_tblMain
            // 
            resources.ApplyResources(this.m_tblMain, "m_tblMain");
            this.m_tblMain.Controls.Add(this.m_gbOrbitProcessing, 0, 1);
            this.m_tblMain.Controls.Add(this.m_dpsProcessingBlockSetup, 0, 0);
            this.m_tblMain.MinimumSize = new Size(751, 435);
            this.m_tblMain.Name = "m_tblMain";
            // 
            // m_dpsProcessingBlockSetup
            // 
            resources.ApplyResources(this.m_dpsProcessingBlockSetup, "m_dpsProcessingBlockSetup");
            this.m_dpsProcessingBlockSetup.Name = "m_dpsProcessingBlockSetup";
            // 
            // m_tlpRight
            // 
            resources.ApplyResources(this.m_tlpRight, "m_tlpRight");
            this.m_tlpRight.Controls.Add(this.m_txtOutputId, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblOutputId, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_cbxYVector, 1, 3);
            this.m_tlpRight.Controls.Add(this.m_tblYBandStart, 1, 7);
            this.m_tlpRight.Controls.Add(this.m_cbxYAveragingType, 1, 11);
            this.m_tlpRight.Controls.Add(this.m_tblYBandStop, 1, 8);
            this.m_tlpRight.Controls.Add(this.m_txtYAveragingSetup, 1, 10);
            this.m_tlpRight.Controls.Add(this.m_lblOutputState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_cbxYAddSideBands, 1, 9);
            this.m_tlpRight.Controls.Add(this.m_lblYVector, 0, 3);
            this.m_tlpRight.Controls.Add(this.m_lblYFrequencyLinesSelection, 0, 4);
            this.m_tlpRight.Controls.Add(this.m_lblYResidualEnergy, 0, 5);
            this.m_tlpRight.Controls.Add(this.m_lblYRectifier, 0, 6);
            this.m_tlpRight.Controls.Add(this.m_lblYBandStart, 0, 7);
            this.m_tlpRight.Controls.Add(this.m_lblYBandStop, 0, 8);
            this.m_tlpRight.Controls.Add(this.m_lblYAddSideBands, 0, 9);
            this.m_tlpRight.Controls.Add(this.m_lblYAveragingSetup, 0, 11);
            this.m_tlpRight.Controls.Add(this.m_lblYAveragingType, 0, 10);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_cbxYRectifier, 1, 6);
            this.m_tlpRight.Controls.Add(this.m_cbxYResidualEnergy, 1, 5);
            this.m_tlpRight.Controls.Add(this.m_cbxYFrequencyLinesSelection, 1, 4);
            this.m_tlpRight.Name = "m_tlpRight";
            // 
            // m_tblYBandStop
            // 
            resources.ApplyResources(this.m_tblYBandStop, "m_tblYBandStop");
            this.m_tblYBandStop.Controls.Add(this.m_cbxYBandStopUnit, 1, 0);
            this.m_tblYBandStop.Controls.Add(this.m_txtYBandStop, 0, 0);
            this.m_tblYBandStop.Name = "m_tblYBandStop";
            // 
            // m_cbxYBandStopUnit
            // 
            resources.ApplyResources(this.m_cbxYBandStopUnit, "m_cbxYBandStopUnit");
            this.m_cbxYBandStopUnit.DropDownWidth = 0;
            this.m_cbxYBandStopUnit.Editable = false;
            this.m_cbxYBandStopUnit.FieldReadOnly = false;
            this.m_cbxYBandStopUnit.ImageList = null;
            this.m_cbxYBandStopUnit.Name = "m_cbxYBandStopUnit";
            this.m_cbxYBandStopUnit.SelectedIndex = -1;
            this.m_cbxYBandStopUnit.SelectedItem = null;
            this.m_cbxYBandStopUnit.SelectedValue = null;
            this.m_cbxYBandStopUnit.Sorted = false;
            this.m_cbxYBandStopUnit.UseAutoDropDownWidth = true;
            this.m_cbxYBandStopUnit.UseAutoFill = false;
            // 
            // m_txtYBandStop
            // 
            resources.ApplyResources(this.m_txtYBandStop, "m_txtYBandStop");
            this.m_txtYBandStop.FieldReadOnly = false;
            this.m_txtYBandStop.InformationMessage = "";
            this.m_txtYBandStop.IsForwardNavigation = false;
            this.m_txtYBandStop.Max = 3.4028234663852886E+38;
            this.m_txtYBandStop.Min = -3.4028234663852886E+38;
            this.m_txtYBandStop.Name = "m_txtYBandStop";
            this.m_txtYBandStop.NavigationName = null;
            this.m_txtYBandStop.NumericType = NumericType.Single;
            this.m_txtYBandStop.ReadOnly = false;
            this.m_txtYBandStop.ShowNavigation = false;
            this.m_txtYBandStop.UseSystemPasswordChar = false;
            // 
            // m_tblYBandStart
            // 
            resources.ApplyResources(this.m_tblYBandStart, "m_tblYBandStart");
            this.m_tblYBandStart.Controls.Add(this.m_cbxYBandStartUnit, 1, 0);
            this.m_tblYBandStart.Controls.Add(this.m_txtYBandStart, 0, 0);
            this.m_tblYBandStart.Name = "m_tblYBandStart";
            // 
            // m_cbxYBandStartUnit
            // 
            resources.ApplyResources(this.m_cbxYBandStartUnit, "m_cbxYBandStartUnit");
            this.m_cbxYBandStartUnit.DropDownWidth = 0;
            this.m_cbxYBandStartUnit.Editable = false;
            this.m_cbxYBandStartUnit.FieldReadOnly = false;
            this.m_cbxYBandStartUnit.ImageList = null;
            this.m_cbxYBandStartUnit.Name = "m_cbxYBandStartUnit";
            this.m_cbxYBandStartUnit.SelectedIndex = -1;
            this.m_cbxYBandStartUnit.SelectedItem = null;
            this.m_cbxYBandStartUnit.SelectedValue = null;
            this.m_cbxYBandStartUnit.Sorted = false;
            this.m_cbxYBandStartUnit.UseAutoDropDownWidth = true;
            this.m_cbxYBandStartUnit.UseAutoFill = false;
            // 
            // m_txtYBandStart
            // 
            resources.ApplyResources(this.m_txtYBandStart, "m_txtYBandStart");
            this.m_txtYBandStart.FieldReadOnly = false;
            this.m_txtYBandStart.InformationMessage = "";
            this.m_txtYBandStart.IsForwardNavigation = false;
            this.m_txtYBandStart.Max = 3.4028234663852886E+38;
            this.m_txtYBandStart.Min = -3.4028234663852886E+38;
            this.m_txtYBandStart.Name = "m_txtYBandStart";
            this.m_txtYBandStart.NavigationName = null;
            this.m_txtYBandStart.NumericType = NumericType.Single;
            this.m_txtYBandStart.ReadOnly = false;
            this.m_txtYBandStart.ShowNavigation = false;
            this.m_txtYBandStart.UseSystemPasswordChar = false;
            // 
            // m_cbxYVector
            // 
            resources.ApplyResources(this.m_cbxYVector, "m_cbxYVector");
            this.m_cbxYVector.DropDownWidth = 0;
            this.m_cbxYVector.Editable = false;
            this.m_cbxYVector.FieldReadOnly = false;
            this.m_cbxYVector.ImageList = null;
            this.m_cbxYVector.Name = "m_cbxYVector";
            this.m_cbxYVector.SelectedIndex = -1;
            this.m_cbxYVector.SelectedItem = null;
            this.m_cbxYVector.SelectedValue = null;
            this.m_cbxYVector.Sorted = false;
            this.m_cbxYVector.UseAutoDropDownWidth = true;
            this.m_cbxYVector.UseAutoFill = true;
            // 
            // m_tlpOrbitProcessing
            // 
            resources.ApplyResources(this.m_tlpOrbitProcessing, "m_tlpOrbitProcessing");
            this.m_tlpOrbitProcessing.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpOrbitProcessing.Controls.Add(this.m_tblLeft, 0, 0);
            this.m_tlpOrbitProcessing.Name = "m_tlpOrbitProcessing";
            // 
            // m_lblOutputId
            // 
            resources.ApplyResources(this.m_lblOutputId, "m_lblOutputId");
            this.m_lblOutputId.Name = "m_lblOutputId";
            // 
            // m_txtOutputId
            // 
            resources.ApplyResources(this.m_txtOutputId, "m_txtOutputId");
            this.m_txtOutputId.EnabledToolTip = "";
            this.m_txtOutputId.Name = "m_txtOutputId";
            
            // 
            // FilteredOrbitPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.m_tblDescription);
            this.Controls.Add(this.m_tblMain);
            this.Name = "FilteredOrbitPane";
            this.m_tblDescription.ResumeLayout(false);
            this.m_gbOrbitProcessing.ResumeLayout(false);
            this.m_tblLeft.ResumeLayout(false);
            this.m_tblLeft.PerformLayout();
            this.m_tblXBandStop.ResumeLayout(false);
            this.m_tblXBandStart.ResumeLayout(false);
            this.m_tblMain.ResumeLayout(false);
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            this.m_tblYBandStop.ResumeLayout(false);
            this.m_tblYBandStart.ResumeLayout(false);
            this.m_tlpOrbitProcessing.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
