/*
 * Edits a DmsXtranPositionExtraction object through a pane with its name, disabled state, gap
 * value, gap type, signal inversion and outputs list. RegisterControls ties each editor control to
 * a property name, the object type, a binding mode and the roles allowed to edit it.
 * BindParameters fetches the object, picks the group caption from the parent's type, and gives the
 * gap box the object's physical quantity. It then runs base binding and finally binds the gap-type
 * watcher and the outputs list. UnbindParameters undoes these steps in reverse order. A change of
 * gap type re-reads GapPhysicalQuantity into the gap box through OnGapTypeChanged.
 */
using System;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;

using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

using ch.AlraBex.Lantaria.Controls;

using ch.AlraBex.Lantaria.Controls.Binding;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class DmsXtranPositionExtractionPane : ParameterBasePane
    {
        #region Constructors

        public DmsXtranPositionExtractionPane()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates m_cbxGapType. Every
            // DmsXtranPositionExtractionGapType value becomes an item shown by its localized
            // string.
            PopulateGapTypeComboBox();
        }

        #endregion Constructors

        #region Protected Methods

        protected override void BindParameters()
        {
            var obj = GetObject<DmsXtranPositionExtraction>();

            // A parent of type DmsXtranShaftRelativeProcessingBlock gets the gap-extraction
            // caption. Any other parent gets the position-extraction caption.
            if (obj.ExtractionParent is DmsXtranShaftRelativeProcessingBlock)
            {
                m_grpExtraction.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranShaftRelativeProcessingBlock_GapExtracion;
            }
            else
            {
                m_grpExtraction.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranShaftRelativeProcessingBlock_PositionExtraction;
            }

            // The quantity is set here, ahead of base binding. Later gap type changes update it
            // through OnGapTypeChanged.
            m_pvbGap.PhysicalQuantity = obj?.GapPhysicalQuantity;

            base.BindParameters();

            // The watcher's ValueChanged event is wired to OnGapTypeChanged in
            // InitializeComponent. Binding GapType to it is what keeps the gap box's quantity in
            // step with the chosen type.
            Binder.Bind(obj, nameof(DmsXtranPositionExtraction.GapType), m_bwGapType, true);

            m_lstOutputs.Bind(obj);
        }

        protected override void UnbindParameters()
        {
            var obj = GetObject<DmsXtranPositionExtraction>();
            // The outputs list is unbound first, mirroring its being bound last in BindParameters.
            m_lstOutputs.Unbind(obj);

            // comboboxes need to be unbound before calling base unbind
            Binder.Unbind(obj, nameof(DmsXtranPositionExtraction.GapType), m_bwGapType);

            base.UnbindParameters();
            // The quantity is cleared only after base unbinding, so the gap box holds no quantity
            // from the previous object.
            m_pvbGap.PhysicalQuantity = null;
        }

        protected override void RegisterControls()
        {
            Type controlType = typeof(DmsXtranPositionExtraction);

            // Each registration pairs a control with a property name on
            // DmsXtranPositionExtraction, read-write binding and the permitted roles.
            ControlsManager.RegisterControl(m_txtName, ConfigurationNodeGraphNode.NAME,
                controlType, BindingType.ReadWrite, LantariaRole.Installer);

            // The enabled/disabled box is the only control also open to SystemOperator; every
            // other control lists Installer alone.
            ControlsManager.RegisterControl(m_edbState,
                NodePropertyNames.IS_DISABLED,
                controlType, BindingType.ReadWrite,
                LantariaRole.Installer, LantariaRole.SystemOperator);

            ControlsManager.RegisterControl(m_pvbGap,
                nameof(DmsXtranPositionExtraction.Gap),
                controlType, BindingType.ReadWrite, LantariaRole.Installer);

            ControlsManager.RegisterControl(m_cbxGapType,
                nameof(DmsXtranPositionExtraction.GapType),
                controlType, BindingType.ReadWrite, LantariaRole.Installer);

            ControlsManager.RegisterControl(m_lantariaCheckBoxSignalInverted,
                nameof(DmsXtranPositionExtraction.SignalInverted),
                controlType, BindingType.ReadWrite, LantariaRole.Installer);
        }

        /// <summary>
        /// Runs when the bound GapType value changes and looks up the current object again rather
        /// than keeping one.
        /// </summary>
        private void OnGapTypeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var obj = GetObject<DmsXtranPositionExtraction>();
            m_pvbGap.PhysicalQuantity = obj?.GapPhysicalQuantity;
        }

        private void PopulateGapTypeComboBox()
        {
            m_cbxGapType.Populate<DmsXtranPositionExtractionGapType>(gapType => gapType.ToLocalizedString());
        }

        #endregion Protected Methods

        #region Dispose

        /// <summary>
        /// Releases the designer component container when it exists, then the base pane's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_lblState = new Label();
            m_lstOutputs = new Controls.DmsOutputsList();
            m_grpDataEntity = new NGroupBox();
            m_tlpOutputLayout = new TableLayoutPanel();
            m_edbState = new LantariaEnabledDisabledBox();
            m_lblName = new Label();
            m_tlpExtration = new TableLayoutPanel();
            m_lantariaCheckBoxSignalInverted = new LantariaCheckBox();
            m_labelSignalInverted = new Label();
            m_cbxGapType = new LantariaComboBox();
            m_lblGapType = new Label();
            m_pvbGap = new LantariaPhysicalValueBox();
            m_lblGap = new Label();
            m_txtName = new LantariaTextBox();
            m_tlpMain = new TableLayoutPanel();
            m_grpExtraction = new NGroupBox();
            m_bwGapType = new BindingWatcher();
            m_grpDataEntity.SuspendLayout();
            m_tlpOutputLayout.SuspendLayout();
            m_tlpExtration.SuspendLayout();
            m_tlpMain.SuspendLayout();
            m_grpExtraction.SuspendLayout();
            SuspendLayout();
            //
            // m_lblState
            //
            m_lblState.AutoSize = true;
            m_lblState.Dock = DockStyle.Fill;
            m_lblState.ImeMode = ImeMode.NoControl;
            m_lblState.Location = new System.Drawing.Point(318, 10);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(57, 24);
            m_lblState.TabIndex = 2;
            m_lblState.Text = "State:";
            m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_lstOutputs
            //
            m_lstOutputs.Dock = DockStyle.Fill;
            m_lstOutputs.Location = new System.Drawing.Point(2, 3);
            m_lstOutputs.Margin = new Padding(2, 3, 3, 1);
            m_lstOutputs.Name = "m_lstOutputs";
            m_lstOutputs.Size = new System.Drawing.Size(582, 90);
            m_lstOutputs.TabIndex = 29;
            m_lstOutputs.TabStop = false;
            //
            // grpDataEntity
            //
            m_grpDataEntity.Controls.Add(m_tlpOutputLayout);
            m_grpDataEntity.Dock = DockStyle.Fill;
            m_grpDataEntity.Location = new System.Drawing.Point(13, 144);
            m_grpDataEntity.Name = "grpDataEntity";
            m_grpDataEntity.Size = new System.Drawing.Size(593, 113);
            m_grpDataEntity.TabIndex = 4;
            m_grpDataEntity.TabStop = false;
            m_grpDataEntity.Text = "Outputs";
            //
            // tlpOutputLayout
            //
            m_tlpOutputLayout.ColumnCount = 1;
            m_tlpOutputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpOutputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpOutputLayout.Controls.Add(m_lstOutputs, 0, 0);
            m_tlpOutputLayout.Dock = DockStyle.Fill;
            m_tlpOutputLayout.Location = new System.Drawing.Point(3, 16);
            m_tlpOutputLayout.Name = "m_tlpOutputLayout";
            m_tlpOutputLayout.RowCount = 1;
            m_tlpOutputLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpOutputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 94F));
            m_tlpOutputLayout.Size = new System.Drawing.Size(587, 94);
            m_tlpOutputLayout.TabIndex = 0;
            //
            // m_edbState
            //
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(380, 13);
            m_edbState.Margin = new Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Size = new System.Drawing.Size(194, 20);
            m_edbState.TabIndex = 21;
            m_edbState.Value = false;
            //
            // m_lblName
            //
            m_lblName.AutoSize = true;
            m_lblName.Dock = DockStyle.Fill;
            m_lblName.ImeMode = ImeMode.NoControl;
            m_lblName.Location = new System.Drawing.Point(13, 10);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(81, 24);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_tlpExtration
            //
            m_tlpExtration.AutoSize = true;
            m_tlpExtration.ColumnCount = 5;
            m_tlpExtration.ColumnStyles.Add(new ColumnStyle());
            m_tlpExtration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpExtration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpExtration.ColumnStyles.Add(new ColumnStyle());
            m_tlpExtration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpExtration.Controls.Add(m_lantariaCheckBoxSignalInverted, 1, 3);
            m_tlpExtration.Controls.Add(m_labelSignalInverted, 0, 3);
            m_tlpExtration.Controls.Add(m_cbxGapType, 1, 2);
            m_tlpExtration.Controls.Add(m_lblGapType, 0, 2);
            m_tlpExtration.Controls.Add(m_pvbGap, 4, 2);
            m_tlpExtration.Controls.Add(m_lblGap, 3, 2);
            m_tlpExtration.Controls.Add(m_edbState, 4, 0);
            m_tlpExtration.Controls.Add(m_lblState, 3, 0);
            m_tlpExtration.Controls.Add(m_lblName, 0, 0);
            m_tlpExtration.Controls.Add(m_txtName, 1, 0);
            m_tlpExtration.Dock = DockStyle.Fill;
            m_tlpExtration.Location = new System.Drawing.Point(3, 16);
            m_tlpExtration.Name = "m_tlpExtration";
            m_tlpExtration.Padding = new Padding(10, 10, 10, 0);
            m_tlpExtration.RowCount = 4;
            m_tlpExtration.RowStyles.Add(new RowStyle());
            m_tlpExtration.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpExtration.RowStyles.Add(new RowStyle());
            m_tlpExtration.RowStyles.Add(new RowStyle());
            m_tlpExtration.Size = new System.Drawing.Size(587, 106);
            m_tlpExtration.TabIndex = 0;
            //
            // m_lantariaCheckBoxSignalInverted
            //
            m_lantariaCheckBoxSignalInverted.ButtonProperties.BorderOffset = 2;
            m_lantariaCheckBoxSignalInverted.Dock = DockStyle.Fill;
            m_lantariaCheckBoxSignalInverted.ImeMode = ImeMode.NoControl;
            m_lantariaCheckBoxSignalInverted.Location = new System.Drawing.Point(100, 85);
            m_lantariaCheckBoxSignalInverted.Name = "m_lantariaCheckBoxSignalInverted";
            m_lantariaCheckBoxSignalInverted.Size = new System.Drawing.Size(192, 18);
            m_lantariaCheckBoxSignalInverted.TabIndex = 33;
            //
            // m_labelSignalInverted
            //
            m_labelSignalInverted.AutoSize = true;
            m_labelSignalInverted.Dock = DockStyle.Fill;
            m_labelSignalInverted.ImeMode = ImeMode.NoControl;
            m_labelSignalInverted.Location = new System.Drawing.Point(13, 82);
            m_labelSignalInverted.Name = "m_labelSignalInverted";
            m_labelSignalInverted.Size = new System.Drawing.Size(81, 24);
            m_labelSignalInverted.TabIndex = 32;
            m_labelSignalInverted.Text = "Signal Inverted:";
            m_labelSignalInverted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_cbxGapType
            //
            m_cbxGapType.Dock = DockStyle.Fill;
            m_cbxGapType.DropDownWidth = 0;
            m_cbxGapType.Editable = false;
            m_cbxGapType.FieldReadOnly = false;
            m_cbxGapType.ImageList = null;
            m_cbxGapType.Location = new System.Drawing.Point(99, 61);
            m_cbxGapType.Margin = new Padding(2, 3, 3, 1);
            m_cbxGapType.Name = "m_cbxGapType";
            m_cbxGapType.SelectedIndex = -1;
            m_cbxGapType.SelectedItem = null;
            m_cbxGapType.SelectedValue = null;
            m_cbxGapType.Size = new System.Drawing.Size(193, 20);
            m_cbxGapType.Sorted = false;
            m_cbxGapType.TabIndex = 31;
            m_cbxGapType.UseAutoDropDownWidth = true;
            m_cbxGapType.UseAutoFill = true;
            //
            // m_lblGapType
            //
            m_lblGapType.AutoSize = true;
            m_lblGapType.Dock = DockStyle.Fill;
            m_lblGapType.ImeMode = ImeMode.NoControl;
            m_lblGapType.Location = new System.Drawing.Point(13, 58);
            m_lblGapType.Name = "m_lblGapType";
            m_lblGapType.Size = new System.Drawing.Size(81, 24);
            m_lblGapType.TabIndex = 30;
            m_lblGapType.Text = "Gap Type:";
            m_lblGapType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_pvbGap
            //
            m_pvbGap.Dock = DockStyle.Fill;
            m_pvbGap.Location = new System.Drawing.Point(381, 61);
            m_pvbGap.Margin = new Padding(3, 3, 3, 1);
            m_pvbGap.Name = "m_pvbGap";
            m_pvbGap.PhysicalQuantity = null;
            m_pvbGap.ReadOnly = false;
            m_pvbGap.Size = new System.Drawing.Size(193, 20);
            m_pvbGap.TabIndex = 29;
            //
            // m_lblGap
            //
            m_lblGap.AutoSize = true;
            m_lblGap.Dock = DockStyle.Fill;
            m_lblGap.ImeMode = ImeMode.NoControl;
            m_lblGap.Location = new System.Drawing.Point(318, 58);
            m_lblGap.Name = "m_lblGap";
            m_lblGap.Size = new System.Drawing.Size(57, 24);
            m_lblGap.TabIndex = 28;
            m_lblGap.Text = "Gap:";
            m_lblGap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_txtName
            //
            m_txtName.Dock = DockStyle.Fill;
            m_txtName.Enabled = true;
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Location = new System.Drawing.Point(99, 13);
            m_txtName.Margin = new Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.Size = new System.Drawing.Size(193, 20);
            m_txtName.TabIndex = 1;
            m_txtName.UseSystemPasswordChar = false;
            //
            // m_tlpMain
            //
            m_tlpMain.AutoSize = true;
            m_tlpMain.ColumnCount = 1;
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMain.Controls.Add(m_grpDataEntity, 0, 1);
            m_tlpMain.Controls.Add(m_grpExtraction, 0, 0);
            m_tlpMain.Dock = DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(0, 0);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.Padding = new Padding(10);
            m_tlpMain.RowCount = 2;
            m_tlpMain.RowStyles.Add(new RowStyle());
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(619, 270);
            m_tlpMain.TabIndex = 1;
            //
            // m_grpExtraction
            //
            m_grpExtraction.AutoSize = true;
            m_grpExtraction.Controls.Add(m_tlpExtration);
            m_grpExtraction.Dock = DockStyle.Fill;
            m_grpExtraction.Location = new System.Drawing.Point(13, 13);
            m_grpExtraction.Name = "m_grpExtraction";
            m_grpExtraction.Size = new System.Drawing.Size(593, 125);
            m_grpExtraction.TabIndex = 0;
            m_grpExtraction.TabStop = false;
            m_grpExtraction.Text = "Extraction";
            //
            // m_bwGapType
            //
            m_bwGapType.ValueChanged += OnGapTypeChanged;
            //
            // DmsXtranPositionExtractionPane
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tlpMain);
            Name = "DmsXtranPositionExtractionPane";
            Size = new System.Drawing.Size(619, 270);
            m_grpDataEntity.ResumeLayout(false);
            m_tlpOutputLayout.ResumeLayout(false);
            m_tlpExtration.ResumeLayout(false);
            m_tlpExtration.PerformLayout();
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            m_grpExtraction.ResumeLayout(false);
            m_grpExtraction.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Builds a combo box item whose text is the localized gap type and whose Tag holds the
        /// enum value itself.
        /// </summary>
        private void AddGapTypeItem(DmsXtranPositionExtractionGapType t)
        {
            m_cbxGapType.ListBoxItems.Add(new NListBoxItem()
            {
                Text = t.ToLocalizedString(),
                Tag = t
            });
        }

        private System.ComponentModel.IContainer components;
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsOutputsList m_lstOutputs;
        private NGroupBox m_grpDataEntity;
        private TableLayoutPanel m_tlpOutputLayout;
        private Label m_lblState;
        private LantariaEnabledDisabledBox m_edbState;
        private Label m_lblName;
        private TableLayoutPanel m_tlpExtration;
        private LantariaTextBox m_txtName;
        private TableLayoutPanel m_tlpMain;
        private NGroupBox m_grpExtraction;
        private Label m_lblGap;
        private LantariaPhysicalValueBox m_pvbGap;
        private Label m_lblGapType;
        private LantariaComboBox m_cbxGapType;
        /// <summary>
        /// This watcher is not placed in any layout; it only relays GapType value changes to
        /// OnGapTypeChanged.
        /// </summary>
        private BindingWatcher m_bwGapType;
        private Label m_labelSignalInverted;
        private LantariaCheckBox m_lantariaCheckBoxSignalInverted;

        #endregion
    }
}
