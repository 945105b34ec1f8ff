/*
 * Provides the editing pane for a shaft centerline output entity, which pairs an X gap and a Y gap
 * from a dual processing block. BindParameters fills the two gap combo boxes from the X and Y
 * processing blocks, binds the block names, and sets the bearing clearance unit from the X gap. It
 * also shows the DC gap reference and subscribes to analysis-parameter changes, then lets the base
 * pane bind before adding its own gap-watcher and output-ID bindings. Later gap changes reach
 * OnGapChanged through the watchers, and parameter notifications from other threads are re-posted
 * to the UI thread. UnbindParameters undoes these steps in near-reverse order and empties the
 * combo boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CheckState = System.Windows.Forms.CheckState;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ListBoxItem = Nevron.UI.WinForm.Controls.NListBoxItem;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    /// <summary>
    /// <see cref="ParameterBasePane"/> for the shaft centerline output.
    /// </summary>
    public class ShaftCenterlinePane : ParameterBasePane
    {
        /// <summary>
        /// Read once in the constructor and possibly null, so every use checks it first;
        /// BindParameters subscribes to it, and both UnbindParameters and Dispose unsubscribe.
        /// </summary>
        private readonly ConfigurationSource _configurationSource;

        #region properties

        /// <summary>
        /// Gets shaft centerline
        /// </summary>
        private XmcShaftCenterlineDataEntity ShaftCenterline
        {
            // Not cached: each read calls GetObject, so every bind, unbind and lookup below
            // addresses whatever that call returns at that moment.
            get { return GetObject<XmcShaftCenterlineDataEntity>(); }
        }

        #endregion properties

        public ShaftCenterlinePane()
            : base()
        {
            InitializeComponent();

            _configurationSource = ConfigurationSourceHelper.ConfigurationSource;
        }

        /// <summary>
        /// See <see cref="ParameterBasePane"/> Dispose method
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing here, outside the disposing check, removes the handler even when
            // UnbindParameters never ran, so the event source no longer references this pane.
            if (_configurationSource != null)
            {
                _configurationSource.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// See <see cref="ParameterBasePane"/> BindParameters method
        /// </summary>
        protected override void BindParameters()
        {
            // Fills the combo boxes before base.BindParameters runs, so the controls registered
            // for XGap and YGap already hold their candidates; each item's Tag is the entity
            // itself.
            PopulateGapDataEntities(m_cbXGap, ShaftCenterline.DualShaftRelativeProcessingBlock.XProcessingBlock);
            PopulateGapDataEntities(m_cbYGap, ShaftCenterline.DualShaftRelativeProcessingBlock.YProcessingBlock);

            // The nameof chain produces the path
            // "DualShaftRelativeProcessingBlock.XProcessingBlock.Name"; the unbind call in
            // UnbindParameters builds the identical string, and both must stay in step.
            m_dpsProcessingBlockSetup.BindProcessingBlock1Name(ShaftCenterline, $"{nameof(XmcShaftCenterlineDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDynamicProcessingBlock.Name)}");
            m_dpsProcessingBlockSetup.BindProcessingBlock2Name(ShaftCenterline, $"{nameof(XmcShaftCenterlineDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDynamicProcessingBlock.Name)}");

            // Passes false because the pane's own bearing clearance binding is not in place yet,
            // so there is nothing to unbind and rebind around the unit change.
            PopulatePhysicalQuantities(false);
            // Gives the initial DC gap reference values; after the subscription below, only
            // OnAnalysisParameterItemChanged refreshes them.
            UpdateDcGapReference();

            if (_configurationSource != null)
            {
                _configurationSource.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;
            }

            base.BindParameters();

            // Binding the watchers to XGap and YGap makes each later gap change call OnGapChanged,
            // which is wired in InitializeComponent.
            Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.XGap), m_xGapWatcher, true);
            Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.YGap), m_yGapWatcher, true);
            // The output ID box takes three bindings: a flag for its enabled state, one text shown
            // while it is disabled, and another shown while it is enabled.
            Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
            Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj, true);
            Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);
        }

        /// <summary>
        /// See <see cref="ParameterBasePane"/> UnbindParameters method
        /// </summary>
        protected override void UnbindParameters()
        {
            // Reverses BindParameters in stages: the pane's own bindings first, then the base
            // bindings, the event subscription, the block-name bindings, and finally the combo box
            // contents.
            Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.XGap), m_xGapWatcher);
            Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.YGap), m_yGapWatcher);
            Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
            Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj);
            Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);

            base.UnbindParameters();

            if (_configurationSource != null)
            {
                _configurationSource.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
            }

            m_dpsProcessingBlockSetup.UnbindProcessingBlock1Name(ShaftCenterline, $"{nameof(XmcShaftCenterlineDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDynamicProcessingBlock.Name)}");
            m_dpsProcessingBlockSetup.UnbindProcessingBlock2Name(ShaftCenterline, $"{nameof(XmcShaftCenterlineDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDynamicProcessingBlock.Name)}");

            //clear the controls that have to be repopulated each time a different measurement setup gets chosen
            m_cbXGap.ListBoxItems.Clear();
            m_cbYGap.ListBoxItems.Clear();
        }

        /// <summary>
        /// See <see cref="ParameterBasePane"/> RegisterControls method
        /// </summary>
        protected override void RegisterControls()
        {
            // Each registration ties a control to an entity property with a binding type and the
            // allowed roles; only m_txtOutputId is ReadWrite, and only m_edbState also admits
            // Admin.
            Type entityType = typeof(XmcShaftCenterlineDataEntity);

            // Labels
            ControlsManager.RegisterControl(m_txtOutputName, nameof(XmcShaftCenterlineDataEntity.Name), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });
            ControlsManager.RegisterControl(m_txtDescription, nameof(XmcShaftCenterlineDataEntity.Description), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });

            // Parameters
            ControlsManager.RegisterControl(m_edbState, nameof(XmcShaftCenterlineDataEntity.IsDisabled), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer, LantariaRole.Admin });
            ControlsManager.RegisterControl(m_pvBearingClearance, nameof(XmcShaftCenterlineDataEntity.BearingClearance), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });

            // Processing Block
            ControlsManager.RegisterControl(m_cbXGap, nameof(XmcShaftCenterlineDataEntity.XGap), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });
            ControlsManager.RegisterControl(m_cbYGap, nameof(XmcShaftCenterlineDataEntity.YGap), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });
            ControlsManager.RegisterControl(m_cbXGapInverted, nameof(XmcShaftCenterlineDataEntity.XGapInverted), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });
            ControlsManager.RegisterControl(m_cbYGapInverted, nameof(XmcShaftCenterlineDataEntity.YGapInverted), entityType, BindingType.ReadOnly, new[] { LantariaRole.Installer });
            ControlsManager.RegisterControl(m_txtOutputId, nameof(XmcShaftCenterlineDataEntity.CustomUserId), entityType, BindingType.ReadWrite, new[] { LantariaRole.Installer });
        }

        #region private methods

        /// <summary>
        /// Populate the gap combo box with all availble gap for the given <paramref name="processingBlock"/>.
        /// </summary>
        /// <param name="comboBox">destination combo box.</param>
        /// <param name="processingBlock">source processing block containing the gap items</param>
        private static void PopulateGapDataEntities(LantariaComboBox comboBox, ProcessingBlock processingBlock)
        {
            // remove old items
            comboBox.ListBoxItems.Clear();
            // A null processing block leaves the combo box empty, because it was already cleared
            // above.
            if (processingBlock != null)
            {
                // Items keep the order of the GetEntities values collection, since the designer
                // sets Sorted to false on both gap combo boxes.
                foreach (XmcMachineStaticDataEntity entity in processingBlock.GetEntities<XmcMachineStaticDataEntity>().Values)
                {
                    ListBoxItem item = new ListBoxItem() {Text = entity.Name, Tag = entity};
                    comboBox.ListBoxItems.Add(item);
                }
            }
        }

        /// <summary>
        /// isBind is true only when a gap change calls this; the unbind and rebind around the
        /// assignment re-establish the BearingClearance binding after the control's physical
        /// quantity changes.
        /// </summary>
        private void PopulatePhysicalQuantities(bool isBind = false)
        {
            if (isBind)
            {
                Binder.Unbind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.BearingClearance), m_pvBearingClearance);
            }

            // The quantity comes from XGap only, so a YGap change also ends up here but reapplies
            // XGap's quantity; with no ShaftCenterline, XGap or quantity, the control gets null.
            m_pvBearingClearance.PhysicalQuantity = ShaftCenterline?.XGap?.PhysicalQuantity != null ? ShaftCenterline.XGap.PhysicalQuantity : null;

            if (isBind)
            {
                Binder.Bind(ShaftCenterline, nameof(XmcShaftCenterlineDataEntity.BearingClearance), m_pvBearingClearance);
            }
        }

        #endregion private methods

        #region eventhandler

        private void UpdateDcGapReference()
        {
            // Clears both boxes first, so an early return, a missing item or an item of another
            // type leaves them blank rather than stale.
            m_txtXDcGapReference.Text = string.Empty;
            m_txtYDcGapReference.Text = string.Empty;

            if (_configurationSource == null || !_configurationSource.SupportAnalysisParameters) return;

            // Gathers the identifiers of this entity's analysis parameters whose Definition equals
            // DcGapReference and asks the configuration source for the matching items.
            IEnumerable<IAnalysisParameterItem> dcGapReferences = _configurationSource.GetAnalysisParameters(ShaftCenterline.AnalysisParameterEntities.Values.Where(e => Equals(e.Definition, AnalysisParameterDefinitionProvider.DcGapReference)).Select<IAnalysisParameterEntity, AnalysisParameterEntityIdentifier>(e => e.Identifier).ToArray());

            // Needs exactly one item: with two DC gap reference entities Count() returns 2 and
            // both boxes stay blank. The sequence is enumerated again by First().
            if (dcGapReferences != null && dcGapReferences.Count() == 1)
            {
                // Only a cartesian pair fills the boxes, formatting X and Y each with its own
                // rectifier.
                if (dcGapReferences.First() is CartesianPairAnalysisParameterItem parameterItem)
                {
                    m_txtXDcGapReference.Text = AnalysisParameterItem.FormatValue(parameterItem.XValue, parameterItem.XRectifier);
                    m_txtYDcGapReference.Text = AnalysisParameterItem.FormatValue(parameterItem.YValue, parameterItem.YRectifier);
                }
            }
        }

        /// <summary>
        /// Is invoked when the <see cref="ConfigurationSource"/> notifies that the analysis parameter item has been changed.
        /// </summary>
        private void OnAnalysisParameterItemChanged(ConfigurationSource sender, EventArgs<AnalysisParameterItemChangedNotification> args)
        {
            // Off the UI thread, a notification is forwarded only when its ConfigurationNodeId
            // equals this entity's Id and its Data is not null; on the UI thread, any notification
            // refreshes the boxes.
            if (InvokeRequired)
            {
                if (args.Data != null && args.Data.ConfigurationNodeId.Equals(ShaftCenterline.Id))
                {
                    Action<ConfigurationSource, EventArgs<AnalysisParameterItemChangedNotification>> method = OnAnalysisParameterItemChanged;
                    // BeginInvoke posts the call without waiting; when it reruns on the UI thread,
                    // InvokeRequired is false, so it goes straight to UpdateDcGapReference.
                    BeginInvoke(method, new object[] { sender, args });
                }

                return;
            }

            UpdateDcGapReference();
        }

        /// <summary>
        /// Is invoked when a bindable <see cref="ch.AlraBex.Lantaria.Configuration.Xmc.XmcShaftCenterlineDataEntity.XGap"/> or <see cref="ch.AlraBex.Lantaria.Configuration.Xmc.XmcShaftCenterlineDataEntity.YGap"/> value has changed.
        /// </summary>
        private void OnGapChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // Both m_xGapWatcher and m_yGapWatcher route here, and either one rebinds the bearing
            // clearance with the quantity taken from XGap.
            PopulatePhysicalQuantities(true);
        }

        #endregion eventhandler

        #region Component Designer generated code

        private IContainer components;
        private LantariaPhysicalValueBox m_pvBearingClearance;
        private Label m_lblBearingClearance;
        private TableLayoutPanel m_tblMain;
        private GroupBox m_gbShaftCenterlineProcessing;
        private TableLayoutPanel m_tblShaftCenterlineProcessing;
        private LantariaCheckBox m_cbYGapInverted;
        private LantariaCheckBox m_cbXGapInverted;
        private LantariaTextBox m_txtOutputName;
        private Label m_lblOutputName;
        private Label m_lblXGap;
        private Label m_lblXGapInverted;
        private Label m_lblXDcGapReference;
        private Label m_lblOutputState;
        private Label m_lblYGap;
        private Label m_lblYGapInverted;
        private Label m_lblYDcGapReference;
        private NSplitter nSplitter1;
        private Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private TableLayoutPanel m_tblDescription;
        private LantariaPhysicalValueBox m_pvxSensorOrientation;
        private LantariaEnabledDisabledBox m_edbState;
        private XmcDualProcessingBlockSetup m_dpsProcessingBlockSetup;
        private BindingWatcher m_yGapWatcher;
        private BindingWatcher m_xGapWatcher;
        private TableLayoutPanel m_tlpRight;
        private LantariaComboBox m_cbYGap;
        private TableLayoutPanel m_tlpLeft;
        private LantariaComboBox m_cbXGap;
        private Label m_lblOutputId;
        private LantariaEnablableTextBox m_txtOutputId;
        private LantariaTextBox m_txtYDcGapReference;
        private LantariaTextBox m_txtXDcGapReference;

        /// <summary>
        /// Places the processing-block setup in row 0 of m_tblMain and the processing group in row
        /// 1. The left table holds the name, bearing clearance and X-gap rows; the right holds
        /// state, output ID and Y-gap rows. Layout stays suspended until every control is added,
        /// and both gap watchers are wired to OnGapChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShaftCenterlinePane));
            m_lblBearingClearance = new Label();
            m_tblMain = new TableLayoutPanel();
            m_gbShaftCenterlineProcessing = new GroupBox();
            m_tblShaftCenterlineProcessing = new TableLayoutPanel();
            m_tlpRight = new TableLayoutPanel();
            m_txtOutputId = new LantariaEnablableTextBox();
            m_lblOutputId = new Label();
            m_cbYGap = new LantariaComboBox();
            m_cbYGapInverted = new LantariaCheckBox();
            m_lblOutputState = new Label();
            m_edbState = new LantariaEnabledDisabledBox();
            m_lblYDcGapReference = new Label();
            m_lblYGapInverted = new Label();
            m_lblYGap = new Label();
            m_tlpLeft = new TableLayoutPanel();
            m_cbXGap = new LantariaComboBox();
            m_lblOutputName = new Label();
            m_pvBearingClearance = new LantariaPhysicalValueBox();
            m_cbXGapInverted = new LantariaCheckBox();
            m_txtOutputName = new LantariaTextBox();
            m_lblXGap = new Label();
            m_lblXDcGapReference = new Label();
            m_lblXGapInverted = new Label();
            m_dpsProcessingBlockSetup = new XmcDualProcessingBlockSetup();
            nSplitter1 = new NSplitter();
            m_lblDescription = new Label();
            m_tblDescription = new TableLayoutPanel();
            m_txtDescription = new LantariaRichTextBox();
            m_pvxSensorOrientation = new LantariaPhysicalValueBox();
            m_yGapWatcher = new BindingWatcher();
            m_xGapWatcher = new BindingWatcher();
            m_txtXDcGapReference = new LantariaTextBox();
            m_txtYDcGapReference = new LantariaTextBox();
            m_tblMain.SuspendLayout();
            m_gbShaftCenterlineProcessing.SuspendLayout();
            m_tblShaftCenterlineProcessing.SuspendLayout();
            m_tlpRight.SuspendLayout();
            m_tlpLeft.SuspendLayout();
            ((ISupportInitialize)m_pvBearingClearance.Properties).BeginInit();
            m_tblDescription.SuspendLayout();
            ((ISupportInitialize)m_pvxSensorOrientation.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_lblBearingClearance
            // 
            resources.ApplyResources(m_lblBearingClearance, "m_lblBearingClearance");
            m_lblBearingClearance.Name = "m_lblBearingClearance";
            // 
            // m_tblMain
            // 
            resources.ApplyResources(m_tblMain, "m_tblMain");
            m_tblMain.Controls.Add(m_gbShaftCenterlineProcessing, 0, 1);
            m_tblMain.Controls.Add(m_dpsProcessingBlockSetup, 0, 0);
            m_tblMain.Name = "m_tblMain";
            // 
            // m_gbShaftCenterlineProcessing
            // 
            m_gbShaftCenterlineProcessing.Controls.Add(m_tblShaftCenterlineProcessing);
            resources.ApplyResources(m_gbShaftCenterlineProcessing, "m_gbShaftCenterlineProcessing");
            m_gbShaftCenterlineProcessing.Name = "m_gbShaftCenterlineProcessing";
            m_gbShaftCenterlineProcessing.TabStop = false;
            // 
            // m_tblShaftCenterlineProcessing
            // 
            resources.ApplyResources(m_tblShaftCenterlineProcessing, "m_tblShaftCenterlineProcessing");
            m_tblShaftCenterlineProcessing.Controls.Add(m_tlpRight, 2, 0);
            m_tblShaftCenterlineProcessing.Controls.Add(m_tlpLeft, 0, 0);
            m_tblShaftCenterlineProcessing.Name = "m_tblShaftCenterlineProcessing";
            // 
            // m_tlpRight
            // 
            resources.ApplyResources(m_tlpRight, "m_tlpRight");
            m_tlpRight.Controls.Add(m_txtYDcGapReference, 1, 5);
            m_tlpRight.Controls.Add(m_txtOutputId, 1, 1);
            m_tlpRight.Controls.Add(m_lblOutputId, 0, 1);
            m_tlpRight.Controls.Add(m_cbYGap, 1, 3);
            m_tlpRight.Controls.Add(m_cbYGapInverted, 1, 4);
            m_tlpRight.Controls.Add(m_lblOutputState, 0, 0);
            m_tlpRight.Controls.Add(m_edbState, 1, 0);
            m_tlpRight.Controls.Add(m_lblYDcGapReference, 0, 5);
            m_tlpRight.Controls.Add(m_lblYGapInverted, 0, 4);
            m_tlpRight.Controls.Add(m_lblYGap, 0, 3);
            m_tlpRight.Name = "m_tlpRight";
            // 
            // m_txtOutputId
            // 
            resources.ApplyResources(m_txtOutputId, "m_txtOutputId");
            m_txtOutputId.EnabledToolTip = "Enable to enter the output ID manually";
            m_txtOutputId.Name = "m_txtOutputId";
            // 
            // m_lblOutputId
            // 
            resources.ApplyResources(m_lblOutputId, "m_lblOutputId");
            m_lblOutputId.Name = "m_lblOutputId";
            // 
            // m_cbYGap
            // 
            resources.ApplyResources(m_cbYGap, "m_cbYGap");
            m_cbYGap.DropDownWidth = 0;
            m_cbYGap.Editable = false;
            m_cbYGap.FieldReadOnly = false;
            m_cbYGap.ImageList = null;
            m_cbYGap.Name = "m_cbYGap";
            m_cbYGap.SelectedIndex = -1;
            m_cbYGap.SelectedItem = null;
            m_cbYGap.SelectedValue = null;
            m_cbYGap.Sorted = false;
            m_cbYGap.UseAutoDropDownWidth = true;
            m_cbYGap.UseAutoFill = true;
            // 
            // m_cbYGapInverted
            // 
            m_cbYGapInverted.ButtonProperties.BorderOffset = 2;
            m_cbYGapInverted.Checked = true;
            m_cbYGapInverted.CheckState = CheckState.Checked;
            resources.ApplyResources(m_cbYGapInverted, "m_cbYGapInverted");
            m_cbYGapInverted.Name = "m_cbYGapInverted";
            // 
            // m_lblOutputState
            // 
            resources.ApplyResources(m_lblOutputState, "m_lblOutputState");
            m_lblOutputState.Name = "m_lblOutputState";
            // 
            // m_edbState
            // 
            resources.ApplyResources(m_edbState, "m_edbState");
            m_edbState.Name = "m_edbState";
            m_edbState.Value = false;
            // 
            // m_lblYDcGapReference
            // 
            resources.ApplyResources(m_lblYDcGapReference, "m_lblYDcGapReference");
            m_lblYDcGapReference.Name = "m_lblYDcGapReference";
            // 
            // m_lblYGapInverted
            // 
            resources.ApplyResources(m_lblYGapInverted, "m_lblYGapInverted");
            m_lblYGapInverted.Name = "m_lblYGapInverted";
            // 
            // m_lblYGap
            // 
            resources.ApplyResources(m_lblYGap, "m_lblYGap");
            m_lblYGap.Name = "m_lblYGap";
            // 
            // m_tlpLeft
            // 
            resources.ApplyResources(m_tlpLeft, "m_tlpLeft");
            m_tlpLeft.Controls.Add(m_txtXDcGapReference, 1, 5);
            m_tlpLeft.Controls.Add(m_cbXGap, 1, 3);
            m_tlpLeft.Controls.Add(m_lblOutputName, 0, 0);
            m_tlpLeft.Controls.Add(m_pvBearingClearance, 1, 1);
            m_tlpLeft.Controls.Add(m_cbXGapInverted, 1, 4);
            m_tlpLeft.Controls.Add(m_lblBearingClearance, 0, 1);
            m_tlpLeft.Controls.Add(m_txtOutputName, 1, 0);
            m_tlpLeft.Controls.Add(m_lblXGap, 0, 3);
            m_tlpLeft.Controls.Add(m_lblXDcGapReference, 0, 5);
            m_tlpLeft.Controls.Add(m_lblXGapInverted, 0, 4);
            m_tlpLeft.Name = "m_tlpLeft";
            // 
            // m_cbXGap
            // 
            resources.ApplyResources(m_cbXGap, "m_cbXGap");
            m_cbXGap.DropDownWidth = 0;
            m_cbXGap.Editable = false;
            m_cbXGap.FieldReadOnly = false;
            m_cbXGap.ImageList = null;
            m_cbXGap.Name = "m_cbXGap";
            m_cbXGap.SelectedIndex = -1;
            m_cbXGap.SelectedItem = null;
            m_cbXGap.SelectedValue = null;
            m_cbXGap.Sorted = false;
            m_cbXGap.UseAutoDropDownWidth = true;
            m_cbXGap.UseAutoFill = true;
            // 
            // m_lblOutputName
            // 
            resources.ApplyResources(m_lblOutputName, "m_lblOutputName");
            m_lblOutputName.Name = "m_lblOutputName";
            // 
            // m_pvBearingClearance
            // 
            m_pvBearingClearance.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_pvBearingClearance, "m_pvBearingClearance");
            m_pvBearingClearance.HideAngleConventionPart = false;
            m_pvBearingClearance.Name = "m_pvBearingClearance";
            m_pvBearingClearance.PhysicalQuantity = null;
            m_pvBearingClearance.TabStop = false;
            m_pvBearingClearance.UseDefaultLookAndFeel = false;
            // 
            // m_cbXGapInverted
            // 
            m_cbXGapInverted.ButtonProperties.BorderOffset = 2;
            m_cbXGapInverted.Checked = true;
            m_cbXGapInverted.CheckState = CheckState.Checked;
            resources.ApplyResources(m_cbXGapInverted, "m_cbXGapInverted");
            m_cbXGapInverted.Name = "m_cbXGapInverted";
            // 
            // m_txtOutputName
            // 
            resources.ApplyResources(m_txtOutputName, "m_txtOutputName");
            m_txtOutputName.FieldReadOnly = false;
            m_txtOutputName.InformationMessage = "";
            m_txtOutputName.IsForwardNavigation = false;
            m_txtOutputName.Name = "m_txtOutputName";
            m_txtOutputName.NavigationName = null;
            m_txtOutputName.ReadOnly = false;
            m_txtOutputName.ShowNavigation = false;
            m_txtOutputName.UseDefaultLookAndFeel = true;
            m_txtOutputName.UseSystemPasswordChar = false;
            // 
            // m_lblXGap
            // 
            resources.ApplyResources(m_lblXGap, "m_lblXGap");
            m_lblXGap.Name = "m_lblXGap";
            // 
            // m_lblXDcGapReference
            // 
            resources.ApplyResources(m_lblXDcGapReference, "m_lblXDcGapReference");
            m_lblXDcGapReference.Name = "m_lblXDcGapReference";
            // 
            // m_lblXGapInverted
            // 
            resources.ApplyResources(m_lblXGapInverted, "m_lblXGapInverted");
            m_lblXGapInverted.Name = "m_lblXGapInverted";
            // 
            // m_dpsProcessingBlockSetup
            // 
            resources.ApplyResources(m_dpsProcessingBlockSetup, "m_dpsProcessingBlockSetup");
            m_dpsProcessingBlockSetup.Name = "m_dpsProcessingBlockSetup";
            // 
            // nSplitter1
            // 
            resources.ApplyResources(nSplitter1, "nSplitter1");
            nSplitter1.Name = "nSplitter1";
            nSplitter1.TabStop = false;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(m_lblDescription, "m_lblDescription");
            m_lblDescription.Name = "m_lblDescription";
            // 
            // m_tblDescription
            // 
            resources.ApplyResources(m_tblDescription, "m_tblDescription");
            m_tblDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tblDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tblDescription.Name = "m_tblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // m_pvxSensorOrientation
            // 
            m_pvxSensorOrientation.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_pvxSensorOrientation, "m_pvxSensorOrientation");
            m_pvxSensorOrientation.HideAngleConventionPart = false;
            m_pvxSensorOrientation.Name = "m_pvxSensorOrientation";
            m_pvxSensorOrientation.PhysicalQuantity = null;
            m_pvxSensorOrientation.TabStop = false;
            m_pvxSensorOrientation.UseDefaultLookAndFeel = false;
            // 
            // m_yGapWatcher
            // 
            m_yGapWatcher.ValueChanged += OnGapChanged;
            // 
            // m_xGapWatcher
            // 
            m_xGapWatcher.ValueChanged += OnGapChanged;
            // 
            // m_txtXDcGapReference
            // 
            resources.ApplyResources(m_txtXDcGapReference, "m_txtXDcGapReference");
            m_txtXDcGapReference.FieldReadOnly = false;
            m_txtXDcGapReference.InformationMessage = "";
            m_txtXDcGapReference.IsForwardNavigation = false;
            m_txtXDcGapReference.Name = "m_txtXDcGapReference";
            m_txtXDcGapReference.NavigationName = null;
            m_txtXDcGapReference.ReadOnly = false;
            m_txtXDcGapReference.ShowNavigation = false;
            m_txtXDcGapReference.UseDefaultLookAndFeel = true;
            m_txtXDcGapReference.UseSystemPasswordChar = false;
            // 
            // m_txtYDcGapReference
            // 
            resources.ApplyResources(m_txtYDcGapReference, "m_txtYDcGapReference");
            m_txtYDcGapReference.FieldReadOnly = false;
            m_txtYDcGapReference.InformationMessage = "";
            m_txtYDcGapReference.IsForwardNavigation = false;
            m_txtYDcGapReference.Name = "m_txtYDcGapReference";
            m_txtYDcGapReference.NavigationName = null;
            m_txtYDcGapReference.ReadOnly = false;
            m_txtYDcGapReference.ShowNavigation = false;
            m_txtYDcGapReference.UseDefaultLookAndFeel = true;
            m_txtYDcGapReference.UseSystemPasswordChar = false;
            // 
            // ShaftCenterlinePane
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tblMain);
            Controls.Add(nSplitter1);
            Controls.Add(m_tblDescription);
            Name = "ShaftCenterlinePane";
            m_tblMain.ResumeLayout(false);
            m_gbShaftCenterlineProcessing.ResumeLayout(false);
            m_tblShaftCenterlineProcessing.ResumeLayout(false);
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((ISupportInitialize)m_pvBearingClearance.Properties).EndInit();
            m_tblDescription.ResumeLayout(false);
            ((ISupportInitialize)m_pvxSensorOrientation.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
