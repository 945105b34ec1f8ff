/*
 * Edits one measurement block in a DevExpress pane and lists its modules in a read-only grid. The
 * constructor builds the controls, fills the block-id combo with eight ids and attaches the module
 * list to the grid. RegisterControls ties each editor to a DmsMeasurementBlock property name
 * through ControlsManager, and a binding listener switches the DSI master combo on and off.
 * BindParameters loads the modules into the master combo and the grid before calling
 * base.BindParameters, and UnbindParameters clears the grid rows after the base unbind.
 * Double-clicking a module row opens that module's node in the configurator tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes
{
    /// <summary>
    /// Provides an UI for measurement block configuration.
    /// </summary>
    public class DmsMeasurementBlockPane : ParameterBasePane
    {
        /// <summary>
        /// Rows shown in the module grid, one per module of the bound block. Because it is a
        /// BindingList set as the grid's DataSource, the grid follows each Add and Clear. The same
        /// list object is kept for the pane's lifetime.
        /// </summary>
        private readonly BindingList<ModuleInfo> m_moduleInfos;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsMeasurementBlockPane"/> class.
        /// </summary>
        public DmsMeasurementBlockPane()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it needs m_cbxBlockId to exist.
            PopulateBlockIds();

            m_moduleInfos = new BindingList<ModuleInfo>();
            m_gridControlModules.DataSource = m_moduleInfos;

            // The DSI master combo shows each module by its Name. Its items are set later, in
            // BindParameters, once a block is known.
            m_cbxDsiMasterModule.Initialize<DmsModule>(d => d.Name);
        }

        /// <summary>
        /// Registers the controls.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(DmsMeasurementBlock.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(DmsMeasurementBlock.Description));
            // Only this editor is registered with the Admin and Master roles; the other editors
            // are registered without roles.
            ControlsManager.RegisterControl(m_edbState, nameof(DmsMeasurementBlock.IsDisabled),
                LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Master);
            ControlsManager.RegisterControl(m_cbxBlockId, nameof(DmsMeasurementBlock.MeasurementBlockId));
            ControlsManager.RegisterControl(m_txtPhysicalLocation, nameof(DmsMeasurementBlock.PhysicalLocation));
            ControlsManager.RegisterControl(m_cbDsiMasterModuleEnabled, nameof(DmsMeasurementBlock.DsiMasterModuleEnabled));
            ControlsManager.RegisterControl(m_cbxDsiMasterModule, nameof(DmsMeasurementBlock.DsiMasterModule));
            ControlsManager.RegisterControl(m_lantariaCheckBoxHasRedbox, nameof(DmsMeasurementBlock.HasRedboxModule));
            // Receives the DsiMasterModuleEnabled value so the master module combo can follow the
            // checkbox state.
            ControlsManager.RegisterBindingConsumer(new BindingListener<Boolean>(OnDsiMasterModuleEnabledChanged), nameof(DmsMeasurementBlock.DsiMasterModuleEnabled));
        }

        /// <summary>
        /// Binds the parameters to the controls.
        /// </summary>
        protected override void BindParameters()
        {
            var block = GetObject<DmsMeasurementBlock>();
            // The combo is loaded with the block's modules before base.BindParameters runs, so it
            // already holds them when the base binding takes place.
            m_cbxDsiMasterModule.SetItems(block.Modules);

            // Rows are added in ascending NodeId order; for example, modules with NodeId 3, 0 and
            // 1 appear as 0, 1, 3. Nothing is cleared here, so each bind relies on
            // UnbindParameters having emptied the list.
            var orderedModules = block.Modules.OrderBy(m => m.NodeId);
            foreach (var module in orderedModules)
            {
                m_moduleInfos.Add(new ModuleInfo(module));
            }

            base.BindParameters();
        }

        /// <summary>
        /// Unbinds the parameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Emptying the list after the base unbind means the next BindParameters starts from
            // zero rows.
            m_moduleInfos.Clear();
        }

        /// <summary>
        /// Populates the possible values for the block identifier.
        /// </summary>
        private void PopulateBlockIds()
        {
            // The stored ids are 0 to 7.
            var blockIds = new byte[8];
            for (Byte i = 0; i < 8; ++i)
            {
                blockIds[i] = i;
            }

            // Shows each id one higher, so stored 0 displays as "1" and stored 7 as "8".
            // InvariantCulture keeps the digits the same on every system locale.
            m_cbxBlockId.Initialize<byte>(b => (b + 1).ToString(CultureInfo.InvariantCulture));
            m_cbxBlockId.SetItems(blockIds);
        }

        /// <summary>
        /// The argument is the DsiMasterModuleEnabled value; true enables the master module combo
        /// and false disables it.
        /// </summary>
        private void OnDsiMasterModuleEnabledChanged(bool useCustomFullDisplayRange)
        {
            m_cbxDsiMasterModule.Enabled = useCustomFullDisplayRange;
        }

        private void OnGridViewModuleDoubleClick(Object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to grid client
            // coordinates before the hit test.
            var cursorLocation = m_gridControlModules.PointToClient(MousePosition);
            GridHitInfo hitInfo = m_gridViewModules.CalcHitInfo(cursorLocation);

            // Double-clicks that do not land on a row, such as on a column header or empty space,
            // are ignored.
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                // Maps the view's row handle to the data source index, so the right ModuleInfo is
                // picked even when the view is sorted. The range check discards negative or
                // out-of-range results.
                int visibleIndex = m_gridViewModules.GetDataSourceRowIndex(hitInfo.RowHandle);
                if (visibleIndex >= 0 && visibleIndex < m_moduleInfos.Count)
                {
                    var moduleInfo = m_moduleInfos[visibleIndex];
                    // Looks up the module's main node for the current view; the null-conditional
                    // does nothing when no node is found.
                    var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(moduleInfo.Module, Node.View);
                    node?.ActivateNode();
                }
            }
        }

        /// <summary>
        /// Helping class to simplify the data binding
        /// </summary>
        private class ModuleInfo
        {
            /// <summary>
            /// Never null because the constructor rejects null, so the getters dereference it
            /// without checks.
            /// </summary>
            private readonly DmsModule m_module;
            private int m_displayNodeId;

            /// <summary>
            /// Gets the module node identifier.
            /// </summary>
            public int NodeId
            {
                get { return m_module.NodeId; }
            }

            /// <summary>
            /// Gets the node identifier for display.
            /// </summary>
            public int DisplayedNodeId
            {
                get
                {
                    // The field is reset from NodeId on every read before it is incremented.
                    // Without the reset, repeated reads would keep counting up instead of always
                    // giving NodeId + 1 (NodeId 0 shows as 1).
                    m_displayNodeId = m_module.NodeId;
                    return ++m_displayNodeId;
                }
            }

            /// <summary>
            /// Gets the type of the module.
            /// </summary>
            public String Type
            {
                get { return m_module.Type.Name; }
            }

            /// <summary>
            /// Gets the name of the module.
            /// </summary>
            public String Name
            {
                get { return m_module.Name; }
            }

            /// <summary>
            /// Gets a value indicating whether this module is enabled.
            /// </summary>
            /// <value><c>true</c> if this module is enabled; otherwise, <c>false</c>.</value>
            public bool Enabled
            {
                // Inverts IsDisabled so the Enabled column shows true for active modules.
                get { return !m_module.IsDisabled; }
            }

            /// <summary>
            /// Gets the module.
            /// </summary>
            public DmsModule Module
            {
                get { return m_module; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ModuleInfo"/> class.
            /// </summary>
            /// <param name="module">The module.</param>
            /// <exception cref="System.ArgumentNullException">module</exception>
            public ModuleInfo(DmsModule module)
            {
                if (module == null)
                    throw new ArgumentNullException(@"module");

                m_module = module;
            }
        }

        #region Disposal

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(Boolean disposing)
        {
            // components holds the items created with it in InitializeComponent, such as the two
            // LantariaCheckBox instances. Disposing it releases them before the base disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_lblBlockId = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new LantariaMemoBox();
            this.m_txtPhysicalLocation = new LantariaTextBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxDsiMasterModule = new LantariaComboBox();
            this.m_lblDsiMaster = new DevExpress.XtraEditors.LabelControl();
            this.m_cbxBlockId = new LantariaComboBox();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new LantariaTextBox();
            this.m_cbDsiMasterModuleEnabled = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelHasRedbox = new DevExpress.XtraEditors.LabelControl();
            this.m_lblState = new DevExpress.XtraEditors.LabelControl();
            this.m_lblPhysicalLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_edbState = new LantariaEnabledDisabledBox();
            this.m_lantariaCheckBoxHasRedbox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_labelControlHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_grpModules = new DevExpress.XtraEditors.GroupControl();
            this.m_gridControlModules = new DevExpress.XtraGrid.GridControl();
            this.m_gridViewModules = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colNodeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModuleType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModuleEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtPhysicalLocation.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxDsiMasterModule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxBlockId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbDsiMasterModuleEnabled.Properties)).BeginInit();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaCheckBoxHasRedbox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpModules)).BeginInit();
            this.m_grpModules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewModules)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblBlockId
            // 
            this.m_lblBlockId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblBlockId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblBlockId.Location = new System.Drawing.Point(3, 29);
            this.m_lblBlockId.Name = "m_lblBlockId";
            this.m_lblBlockId.Size = new System.Drawing.Size(109, 13);
            this.m_lblBlockId.TabIndex = 6;
            this.m_lblBlockId.Text = "Measurement block:";
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 334);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(740, 100);
            this.m_tlpDescription.TabIndex = 19;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(734, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(735, 72);
            this.m_txtDescription.TabIndex = 1;
            // 
            // m_txtPhysicalLocation
            // 
            this.m_txtPhysicalLocation.BindingPropertyName = null;
            this.m_tlpRight.SetColumnSpan(this.m_txtPhysicalLocation, 2);
            this.m_txtPhysicalLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtPhysicalLocation.Location = new System.Drawing.Point(96, 27);
            this.m_txtPhysicalLocation.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtPhysicalLocation.Name = "m_txtPhysicalLocation";
            this.m_txtPhysicalLocation.Size = new System.Drawing.Size(259, 20);
            this.m_txtPhysicalLocation.TabIndex = 5;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 329);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(740, 5);
            this.m_splitterDescription.TabIndex = 20;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Controls.Add(this.m_grpModules, 0, 2);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 3;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(740, 324);
            this.m_tlpMain.TabIndex = 21;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.ColumnCount = 3;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_cbxDsiMasterModule, 2, 2);
            this.m_tlpLeft.Controls.Add(this.m_lblDsiMaster, 0, 2);
            this.m_tlpLeft.Controls.Add(this.m_cbxBlockId, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblBlockId, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_cbDsiMasterModuleEnabled, 1, 2);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 3;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.Size = new System.Drawing.Size(358, 72);
            this.m_tlpLeft.TabIndex = 25;
            // 
            // m_cbxDsiMasterModule
            // 
            this.m_cbxDsiMasterModule.BindingPropertyName = null;
            this.m_cbxDsiMasterModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxDsiMasterModule.Location = new System.Drawing.Point(139, 51);
            this.m_cbxDsiMasterModule.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxDsiMasterModule.Name = "m_cbxDsiMasterModule";
            this.m_cbxDsiMasterModule.Properties.AutoComplete = false;
            this.m_cbxDsiMasterModule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxDsiMasterModule.SelectedValue = null;
            this.m_cbxDsiMasterModule.Size = new System.Drawing.Size(216, 20);
            this.m_cbxDsiMasterModule.TabIndex = 32;
            // 
            // m_lblDsiMaster
            // 
            this.m_lblDsiMaster.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDsiMaster.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDsiMaster.Location = new System.Drawing.Point(3, 53);
            this.m_lblDsiMaster.Name = "m_lblDsiMaster";
            this.m_lblDsiMaster.Size = new System.Drawing.Size(57, 13);
            this.m_lblDsiMaster.TabIndex = 31;
            this.m_lblDsiMaster.Text = "DSI Master";
            // 
            // m_cbxBlockId
            // 
            this.m_cbxBlockId.BindingPropertyName = null;
            this.m_tlpLeft.SetColumnSpan(this.m_cbxBlockId, 2);
            this.m_cbxBlockId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxBlockId.Location = new System.Drawing.Point(117, 27);
            this.m_cbxBlockId.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxBlockId.Name = "m_cbxBlockId";
            this.m_cbxBlockId.Properties.AutoComplete = false;
            this.m_cbxBlockId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxBlockId.SelectedValue = null;
            this.m_cbxBlockId.Size = new System.Drawing.Size(238, 20);
            this.m_cbxBlockId.TabIndex = 30;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblName.Location = new System.Drawing.Point(3, 5);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(31, 13);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_tlpLeft.SetColumnSpan(this.m_txtName, 2);
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(117, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(238, 20);
            this.m_txtName.TabIndex = 4;
            // 
            // m_cbDsiMasterModuleEnabled
            // 
            this.m_cbDsiMasterModuleEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbDsiMasterModuleEnabled.BindingPropertyName = null;
            this.m_cbDsiMasterModuleEnabled.Location = new System.Drawing.Point(115, 51);
            this.m_cbDsiMasterModuleEnabled.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_cbDsiMasterModuleEnabled.Name = "m_cbDsiMasterModuleEnabled";
            this.m_cbDsiMasterModuleEnabled.Properties.Caption = "";
            this.m_cbDsiMasterModuleEnabled.Size = new System.Drawing.Size(19, 19);
            this.m_cbDsiMasterModuleEnabled.TabIndex = 33;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.ColumnCount = 3;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_labelHasRedbox, 0, 2);
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_lblPhysicalLocation, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_txtPhysicalLocation, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lantariaCheckBoxHasRedbox, 1, 2);
            this.m_tlpRight.Controls.Add(this.m_labelControlHelp, 2, 2);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(382, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 3;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(358, 72);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_labelHasRedbox
            // 
            this.m_labelHasRedbox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelHasRedbox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_labelHasRedbox.Location = new System.Drawing.Point(3, 53);
            this.m_labelHasRedbox.Name = "m_labelHasRedbox";
            this.m_labelHasRedbox.Size = new System.Drawing.Size(88, 13);
            this.m_labelHasRedbox.TabIndex = 32;
            this.m_labelHasRedbox.Text = "REDBOX present";
            // 
            // m_lblState
            // 
            this.m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(3, 5);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(30, 13);
            this.m_lblState.TabIndex = 21;
            this.m_lblState.Text = "State:";
            // 
            // m_lblPhysicalLocation
            // 
            this.m_lblPhysicalLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPhysicalLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblPhysicalLocation.Location = new System.Drawing.Point(3, 29);
            this.m_lblPhysicalLocation.Name = "m_lblPhysicalLocation";
            this.m_lblPhysicalLocation.Size = new System.Drawing.Size(85, 13);
            this.m_lblPhysicalLocation.TabIndex = 2;
            this.m_lblPhysicalLocation.Text = "Physical location:";
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_tlpRight.SetColumnSpan(this.m_edbState, 2);
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(96, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.SelectedValue = null;
            this.m_edbState.Size = new System.Drawing.Size(259, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_lantariaCheckBoxHasRedbox
            // 
            this.m_lantariaCheckBoxHasRedbox.BindingPropertyName = null;
            this.m_lantariaCheckBoxHasRedbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaCheckBoxHasRedbox.Location = new System.Drawing.Point(94, 51);
            this.m_lantariaCheckBoxHasRedbox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_lantariaCheckBoxHasRedbox.Name = "m_lantariaCheckBoxHasRedbox";
            this.m_lantariaCheckBoxHasRedbox.Properties.Caption = "";
            this.m_lantariaCheckBoxHasRedbox.Size = new System.Drawing.Size(17, 20);
            this.m_lantariaCheckBoxHasRedbox.TabIndex = 34;
            // 
            // m_labelControlHelp
            // 
            this.m_labelControlHelp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlHelp.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.img_help;
            this.m_labelControlHelp.Appearance.Options.UseImage = true;
            this.m_labelControlHelp.Location = new System.Drawing.Point(117, 51);
            this.m_labelControlHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlHelp.Name = "m_labelControlHelp";
            this.m_labelControlHelp.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlHelp.TabIndex = 35;
            this.m_labelControlHelp.ToolTip = "This measurement block is mounted on an 8-fold relay box based on the REDBOX hardw" +
    "are.";
            // 
            // m_grpModules
            // 
            this.m_tlpMain.SetColumnSpan(this.m_grpModules, 3);
            this.m_grpModules.Controls.Add(this.m_gridControlModules);
            this.m_grpModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpModules.Location = new System.Drawing.Point(3, 95);
            this.m_grpModules.Name = "m_grpModules";
            this.m_grpModules.Size = new System.Drawing.Size(734, 226);
            this.m_grpModules.TabIndex = 27;
            this.m_grpModules.Text = "Modules";
            // 
            // m_gridControlModules
            // 
            this.m_gridControlModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControlModules.Location = new System.Drawing.Point(2, 20);
            this.m_gridControlModules.MainView = this.m_gridViewModules;
            this.m_gridControlModules.Name = "m_gridControlModules";
            this.m_gridControlModules.Size = new System.Drawing.Size(730, 204);
            this.m_gridControlModules.TabIndex = 0;
            this.m_gridControlModules.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewModules});
            // 
            // m_gridViewModules
            // 
            this.m_gridViewModules.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colNodeId,
            this.m_colModuleType,
            this.m_colModuleName,
            this.m_colModuleEnabled});
            this.m_gridViewModules.GridControl = this.m_gridControlModules;
            this.m_gridViewModules.Name = "m_gridViewModules";
            this.m_gridViewModules.OptionsBehavior.Editable = false;
            this.m_gridViewModules.OptionsBehavior.ReadOnly = true;
            this.m_gridViewModules.OptionsView.ShowGroupPanel = false;
            this.m_gridViewModules.DoubleClick += new System.EventHandler(this.OnGridViewModuleDoubleClick);
            // 
            // m_colNodeId
            // 
            this.m_colNodeId.Caption = "Node ID";
            this.m_colNodeId.FieldName = "DisplayedNodeId";
            this.m_colNodeId.Name = "m_colNodeId";
            this.m_colNodeId.Visible = true;
            this.m_colNodeId.VisibleIndex = 0;
            // 
            // m_colModuleType
            // 
            this.m_colModuleType.Caption = "Type";
            this.m_colModuleType.FieldName = "Type";
            this.m_colModuleType.Name = "m_colModuleType";
            this.m_colModuleType.Visible = true;
            this.m_colModuleType.VisibleIndex = 1;
            // 
            // m_colModuleName
            // 
            this.m_colModuleName.Caption = "Name";
            this.m_colModuleName.FieldName = "Name";
            this.m_colModuleName.Name = "m_colModuleName";
            this.m_colModuleName.Visible = true;
            this.m_colModuleName.VisibleIndex = 2;
            // 
            // m_colModuleEnabled
            // 
            this.m_colModuleEnabled.Caption = "Enabled";
            this.m_colModuleEnabled.FieldName = "Enabled";
            this.m_colModuleEnabled.Name = "m_colModuleEnabled";
            this.m_colModuleEnabled.Visible = true;
            this.m_colModuleEnabled.VisibleIndex = 3;
            // 
            // DmsMeasurementBlockPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_tlpDescription);
            this.Name = "DmsMeasurementBlockPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(760, 444);
            this.m_tlpDescription.ResumeLayout(false);
            this.m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtPhysicalLocation.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxDsiMasterModule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxBlockId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbDsiMasterModuleEnabled.Properties)).EndInit();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaCheckBoxHasRedbox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpModules)).EndInit();
            this.m_grpModules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewModules)).EndInit();
            this.ResumeLayout(false);

        }
        private TableLayoutPanel m_tlpDescription;
        private LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private LantariaTextBox m_txtPhysicalLocation;
        private SplitterControl m_splitterDescription;
        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel m_tlpLeft;
        private LabelControl m_lblName;
        private LantariaTextBox m_txtName;
        private TableLayoutPanel m_tlpRight;
        /// <summary>
        /// Holds the eight ids from PopulateBlockIds and shows them one-based.
        /// </summary>
        private LantariaComboBox m_cbxBlockId;
        private LabelControl m_lblState;
        private LabelControl m_lblPhysicalLocation;
        private LantariaEnabledDisabledBox m_edbState;
        private GroupControl m_grpModules;
        private GridControl m_gridControlModules;
        private GridView m_gridViewModules;
        private GridColumn m_colNodeId;
        private GridColumn m_colModuleType;
        private GridColumn m_colModuleName;
        private GridColumn m_colModuleEnabled;
        private LabelControl m_lblDsiMaster;
        /// <summary>
        /// Its items are the bound block's modules. Whether it is enabled follows
        /// m_cbDsiMasterModuleEnabled through OnDsiMasterModuleEnabledChanged.
        /// </summary>
        private LantariaComboBox m_cbxDsiMasterModule;
        /// <summary>
        /// Bound to DsiMasterModuleEnabled. Its value reaches OnDsiMasterModuleEnabledChanged
        /// through the binding listener registered in RegisterControls.
        /// </summary>
        private LantariaCheckBox m_cbDsiMasterModuleEnabled;
        private LabelControl m_lblBlockId;
        private LabelControl m_labelHasRedbox;
        private LantariaCheckBox m_lantariaCheckBoxHasRedbox;
        private LabelControl m_labelControlHelp;

        #endregion
    }
}
