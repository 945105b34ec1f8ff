using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes
{
    public partial class Telvodex2CardPane
    {
        #region Windows Form Designer generated code

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelDescription;
        private Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
        /// <summary>
        /// Row 1 of this panel holds the discovery label, and OnConnectionModeChanged resizes that
        /// row by index. Reordering rows breaks the show and hide.
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelMain;
        private TableLayoutPanel m_tableLayoutPanelTopLeft;
        private LabelControl m_labelControlConnectionMode;
        private Configurator.Controls.ComboBox.LantariaComboBox m_lantariaComboBoxConnectionMode;
        private LabelControl m_labelControlSerialNumber;
        /// <summary>
        /// TextChanged is wired to OnSerialNumberChanged, so every edit restarts the delayed
        /// discovery call.
        /// </summary>
        private Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxSerialNumber;
        private LabelControl m_labelControlName;
        private Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
        private TableLayoutPanel m_tableLayoutPanelTopRight;
        private LabelControl m_labelControlHostNameOrIpAddress;
        /// <summary>
        /// BindingPropertyName is set at runtime by BindHostNameOrIpAddress, and only in Direct
        /// mode.
        /// </summary>
        private Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxHostNameOrIpAddress;
        private Configurator.Controls.ComboBox.LantariaComboBox m_lantariaComboBoxSlot;
        private LabelControl m_labelControlState;
        private LabelControl m_labelControlSlot;
        private Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
        private LabelControl m_labelControlAutomaticDiscovery;
        private SplitterControl m_splitterControlDescription;
        private LabelControl m_labelControlDescription;
        private TableLayoutPanel m_tableLayoutPanelBottom;
        private TableLayoutPanel m_tableLayoutPanelBottomLeft;
        private PictureEdit m_pictureEditCard;
        private GridControl m_gridControlManageableCards;
        private GridView m_gridViewManageableCards;
        /// <summary>
        /// Column FieldName values must equal ManagedCardInfo property names. The slot column uses
        /// the literal "Slot", which a rename would not update.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnCardName;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnCardType;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnCardSerialNumber;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnCardSlot;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnManaged;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnEnabled;
        /// <summary>
        /// The grid validator finds this column by its Name, so the Name must stay unique among the
        /// columns.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnIpAddress;
        private TableLayoutPanel m_tableLayoutAllowDirectConnectionToManagedCards;
        private Configurator.Controls.CheckBox.LantariaCheckBox m_allowDirectConnectionToManagedCards;
        private LabelControl m_labelControlHelpImage;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Telvodex2CardPane));
            this.m_tableLayoutPanelDescription = new TableLayoutPanel();
            this.m_tableLayoutAllowDirectConnectionToManagedCards = new TableLayoutPanel();
            this.m_labelControlDescription = new LabelControl();
            this.m_lantariaMemoBoxDescription = new Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_labelControlHostNameOrIpAddress = new LabelControl();
            this.m_lantariaTextBoxHostNameOrIpAddress = new Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lantariaComboBoxConnectionMode = new Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lantariaTextBoxName = new Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lantariaComboBoxSlot = new Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_labelControlState = new LabelControl();
            this.m_labelControlSlot = new LabelControl();
            this.m_lantariaEnabledDisabledBoxState = new Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_labelControlConnectionMode = new LabelControl();
            this.m_tableLayoutPanelTopLeft = new TableLayoutPanel();
            this.m_labelControlSerialNumber = new LabelControl();
            this.m_lantariaTextBoxSerialNumber = new Configurator.Controls.TextBox.LantariaTextBox();
            this.m_labelControlName = new LabelControl();
            this.m_tableLayoutPanelMain = new TableLayoutPanel();
            this.m_tableLayoutPanelTopRight = new TableLayoutPanel();
            this.m_labelControlAutomaticDiscovery = new LabelControl();
            this.m_tableLayoutPanelBottom = new TableLayoutPanel();
            this.m_tableLayoutPanelBottomLeft = new TableLayoutPanel();
            this.m_pictureEditCard = new PictureEdit();
            this.m_gridControlManageableCards = new GridControl();
            this.m_gridViewManageableCards = new GridView();
            this.m_gridColumnCardName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnCardType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnCardSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnCardSlot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnManaged = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnIpAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_tableLayoutPanelTopRight = new TableLayoutPanel();
            this.m_labelControlAutomaticDiscovery = new LabelControl();
            this.m_splitterControlDescription = new SplitterControl();
            this.m_allowDirectConnectionToManagedCards = new Configurator.Controls.CheckBox.LantariaCheckBox();
            this.m_labelControlHelpImage = new LabelControl();
            this.m_tableLayoutPanelDescription.SuspendLayout();
            ((ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_lantariaTextBoxHostNameOrIpAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_lantariaComboBoxConnectionMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_lantariaComboBoxSlot.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
            this.m_tableLayoutPanelTopLeft.SuspendLayout();
            ((ISupportInitialize)(this.m_lantariaTextBoxSerialNumber.Properties)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelTopRight.SuspendLayout();
            this.m_tableLayoutPanelBottom.SuspendLayout();
            this.m_tableLayoutPanelBottomLeft.SuspendLayout();
            ((ISupportInitialize)(this.m_pictureEditCard.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_gridControlManageableCards)).BeginInit();
            ((ISupportInitialize)(this.m_gridViewManageableCards)).BeginInit();
            ((ISupportInitialize)(this.m_allowDirectConnectionToManagedCards.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelDescription
            // 
            this.m_tableLayoutPanelDescription.ColumnCount = 1;
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_labelControlDescription, 0, 0);
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 1);
            this.m_tableLayoutPanelDescription.Dock = DockStyle.Bottom;
            this.m_tableLayoutPanelDescription.Location = new System.Drawing.Point(10, 533);
            this.m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
            this.m_tableLayoutPanelDescription.RowCount = 2;
            this.m_tableLayoutPanelDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDescription.Size = new System.Drawing.Size(894, 100);
            this.m_tableLayoutPanelDescription.TabIndex = 22;
            // 
            // m_labelControlDescription
            // 
            this.m_labelControlDescription.Anchor = AnchorStyles.Left;
            this.m_labelControlDescription.ImeMode = ImeMode.NoControl;
            this.m_labelControlDescription.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlDescription.Name = "m_labelControlDescription";
            this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
            this.m_labelControlDescription.TabIndex = 33;
            this.m_labelControlDescription.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.Description;
            // 
            // m_lantariaMemoBoxDescription
            // 
            this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
            this.m_lantariaMemoBoxDescription.Dock = DockStyle.Fill;
            this.m_lantariaMemoBoxDescription.EditValue = "";
            this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(2, 27);
            this.m_lantariaMemoBoxDescription.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
            this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(889, 72);
            this.m_lantariaMemoBoxDescription.TabIndex = 1;
            // 
            // m_labelControlHostNameOrIpAddress
            // 
            this.m_labelControlHostNameOrIpAddress.Anchor = AnchorStyles.Left;
            this.m_labelControlHostNameOrIpAddress.ImeMode = ImeMode.NoControl;
            this.m_labelControlHostNameOrIpAddress.Location = new System.Drawing.Point(3, 73);
            this.m_labelControlHostNameOrIpAddress.Name = "m_labelControlHostNameOrIpAddress";
            this.m_labelControlHostNameOrIpAddress.Size = new System.Drawing.Size(55, 13);
            this.m_labelControlHostNameOrIpAddress.TabIndex = 32;
            this.m_labelControlHostNameOrIpAddress.Text = "IP address:";
            // 
            // m_lantariaTextBoxHostNameOrIpAddress
            // 
            this.m_lantariaTextBoxHostNameOrIpAddress.BindingPropertyName = null;
            this.m_lantariaTextBoxHostNameOrIpAddress.Dock = DockStyle.Fill;
            this.m_lantariaTextBoxHostNameOrIpAddress.Location = new System.Drawing.Point(63, 71);
            this.m_lantariaTextBoxHostNameOrIpAddress.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxHostNameOrIpAddress.Name = "m_lantariaTextBoxHostNameOrIpAddress";
            this.m_lantariaTextBoxHostNameOrIpAddress.Size = new System.Drawing.Size(371, 20);
            this.m_lantariaTextBoxHostNameOrIpAddress.TabIndex = 31;
            // 
            // m_lantariaComboBoxConnectionMode
            // 
            this.m_lantariaComboBoxConnectionMode.BindingPropertyName = null;
            this.m_lantariaComboBoxConnectionMode.Dock = DockStyle.Fill;
            this.m_lantariaComboBoxConnectionMode.Location = new System.Drawing.Point(95, 71);
            this.m_lantariaComboBoxConnectionMode.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaComboBoxConnectionMode.Name = "m_lantariaComboBoxConnectionMode";
            this.m_lantariaComboBoxConnectionMode.Properties.AutoComplete = false;
            this.m_lantariaComboBoxConnectionMode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.m_lantariaComboBoxConnectionMode.SelectedValue = null;
            this.m_lantariaComboBoxConnectionMode.Size = new System.Drawing.Size(339, 20);
            this.m_lantariaComboBoxConnectionMode.TabIndex = 31;
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(95, 3);
            this.m_lantariaTextBoxName.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(339, 20);
            this.m_lantariaTextBoxName.TabIndex = 4;
            // 
            // m_lantariaComboBoxSlot
            // 
            this.m_lantariaComboBoxSlot.BindingPropertyName = null;
            this.m_lantariaComboBoxSlot.Dock = DockStyle.Fill;
            this.m_lantariaComboBoxSlot.Location = new System.Drawing.Point(63, 27);
            this.m_lantariaComboBoxSlot.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaComboBoxSlot.Name = "m_lantariaComboBoxSlot";
            this.m_lantariaComboBoxSlot.Properties.AutoComplete = false;
            this.m_lantariaComboBoxSlot.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.m_lantariaComboBoxSlot.SelectedValue = null;
            this.m_lantariaComboBoxSlot.Size = new System.Drawing.Size(371, 20);
            this.m_lantariaComboBoxSlot.TabIndex = 30;
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = AnchorStyles.Left;
            this.m_labelControlState.ImeMode = ImeMode.NoControl;
            this.m_labelControlState.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 21;
            this.m_labelControlState.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.State;
            // 
            // m_labelControlSlot
            // 
            this.m_labelControlSlot.Anchor = AnchorStyles.Left;
            this.m_labelControlSlot.ImeMode = ImeMode.NoControl;
            this.m_labelControlSlot.Location = new System.Drawing.Point(3, 29);
            this.m_labelControlSlot.Name = "m_labelControlSlot";
            this.m_labelControlSlot.Size = new System.Drawing.Size(22, 13);
            this.m_labelControlSlot.TabIndex = 2;
            this.m_labelControlSlot.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.Slot;
            // 
            // m_lantariaEnabledDisabledBoxState
            // 
            this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
            this.m_lantariaEnabledDisabledBoxState.Dock = DockStyle.Fill;
            this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(63, 3);
            this.m_lantariaEnabledDisabledBoxState.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
            this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
            this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
            this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(371, 20);
            this.m_lantariaEnabledDisabledBoxState.TabIndex = 22;
            // 
            // m_labelControlConnectionMode
            // 
            this.m_labelControlConnectionMode.Anchor = AnchorStyles.Left;
            this.m_labelControlConnectionMode.ImeMode = ImeMode.NoControl;
            this.m_labelControlConnectionMode.Location = new System.Drawing.Point(3, 74);
            this.m_labelControlConnectionMode.Name = "m_labelControlConnectionMode";
            this.m_labelControlConnectionMode.Size = new System.Drawing.Size(87, 13);
            this.m_labelControlConnectionMode.TabIndex = 32;
            this.m_labelControlConnectionMode.Text = "Connection mode:";
            // 
            // m_tableLayoutPanelTopLeft
            // 
            this.m_tableLayoutPanelTopLeft.ColumnCount = 2;
            this.m_tableLayoutPanelTopLeft.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelTopLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_labelControlConnectionMode, 0, 3);
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_lantariaComboBoxConnectionMode, 1, 3);
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_labelControlSerialNumber, 0, 1);
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_lantariaTextBoxSerialNumber, 1, 1);
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tableLayoutPanelTopLeft.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableLayoutPanelTopLeft.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelTopLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelTopLeft.Margin = new Padding(0);
            this.m_tableLayoutPanelTopLeft.Name = "m_tableLayoutPanelTopLeft";
            this.m_tableLayoutPanelTopLeft.RowCount = 4;
            this.m_tableLayoutPanelTopLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTopLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTopLeft.Size = new System.Drawing.Size(437, 94);
            this.m_tableLayoutPanelTopLeft.TabIndex = 25;
            // 
            // m_labelControlSerialNumber
            // 
            this.m_labelControlSerialNumber.Anchor = AnchorStyles.Left;
            this.m_labelControlSerialNumber.ImeMode = ImeMode.NoControl;
            this.m_labelControlSerialNumber.Location = new System.Drawing.Point(3, 29);
            this.m_labelControlSerialNumber.Name = "m_labelControlSerialNumber";
            this.m_labelControlSerialNumber.Size = new System.Drawing.Size(69, 13);
            this.m_labelControlSerialNumber.TabIndex = 6;
            this.m_labelControlSerialNumber.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.SerialNumber;
            // 
            // m_lantariaTextBoxSerialNumber
            // 
            this.m_lantariaTextBoxSerialNumber.BindingPropertyName = null;
            this.m_lantariaTextBoxSerialNumber.Dock = DockStyle.Fill;
            this.m_lantariaTextBoxSerialNumber.Location = new System.Drawing.Point(95, 27);
            this.m_lantariaTextBoxSerialNumber.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxSerialNumber.Name = "m_lantariaTextBoxSerialNumber";
            this.m_lantariaTextBoxSerialNumber.Size = new System.Drawing.Size(339, 20);
            this.m_lantariaTextBoxSerialNumber.TabIndex = 5;
            this.m_lantariaTextBoxSerialNumber.TextChanged += OnSerialNumberChanged;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = AnchorStyles.Left;
            this.m_labelControlName.ImeMode = ImeMode.NoControl;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 0;
            this.m_labelControlName.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.Name;
            // 
            // m_tableLayoutAllowDirectConnectionToManagedCards
            // 
            this.m_tableLayoutAllowDirectConnectionToManagedCards.ColumnCount = 3;
            this.m_tableLayoutAllowDirectConnectionToManagedCards.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 225F));
            this.m_tableLayoutAllowDirectConnectionToManagedCards.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutAllowDirectConnectionToManagedCards.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Controls.Add(this.m_allowDirectConnectionToManagedCards, 0, 0);
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Controls.Add(this.m_labelControlHelpImage, 1, 0);
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Dock = DockStyle.Fill;
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Name = "m_tableLayoutAllowDirectConnectionToManagedCards";
            this.m_tableLayoutAllowDirectConnectionToManagedCards.RowCount = 1;
            this.m_tableLayoutAllowDirectConnectionToManagedCards.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutAllowDirectConnectionToManagedCards.Size = new System.Drawing.Size(500, 20);
            this.m_tableLayoutAllowDirectConnectionToManagedCards.TabIndex = 50;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelTopLeft, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelTopRight, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlAutomaticDiscovery, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelBottom, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutAllowDirectConnectionToManagedCards, 0, 2);
            this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 4;
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 94F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(894, 523);
            this.m_tableLayoutPanelMain.TabIndex = 24;
            // 
            // m_tableLayoutPanelTopRight
            // 
            this.m_tableLayoutPanelTopRight.ColumnCount = 2;
            this.m_tableLayoutPanelTopRight.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelTopRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_labelControlHostNameOrIpAddress, 0, 3);
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_lantariaTextBoxHostNameOrIpAddress, 1, 3);
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_lantariaComboBoxSlot, 1, 1);
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_labelControlState, 0, 0);
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_labelControlSlot, 0, 1);
            this.m_tableLayoutPanelTopRight.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 1, 0);
            this.m_tableLayoutPanelTopRight.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelTopRight.Location = new System.Drawing.Point(457, 0);
            this.m_tableLayoutPanelTopRight.Margin = new Padding(0);
            this.m_tableLayoutPanelTopRight.Name = "m_tableLayoutPanelTopRight";
            this.m_tableLayoutPanelTopRight.RowCount = 5;
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelTopRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTopRight.Size = new System.Drawing.Size(437, 94);
            this.m_tableLayoutPanelTopRight.TabIndex = 26;
            // 
            // m_labelControlAutomaticDiscovery
            // 
            this.m_labelControlAutomaticDiscovery.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControlAutomaticDiscovery.Appearance.Image")));
            this.m_labelControlAutomaticDiscovery.AutoSizeMode = LabelAutoSizeMode.None;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_labelControlAutomaticDiscovery, 3);
            this.m_labelControlAutomaticDiscovery.Dock = DockStyle.Fill;
            this.m_labelControlAutomaticDiscovery.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlAutomaticDiscovery.Location = new System.Drawing.Point(3, 97);
            this.m_labelControlAutomaticDiscovery.Name = "m_labelControlAutomaticDiscovery";
            this.m_labelControlAutomaticDiscovery.Size = new System.Drawing.Size(888, 18);
            this.m_labelControlAutomaticDiscovery.TabIndex = 27;
            this.m_labelControlAutomaticDiscovery.Text = "Discovering the cards from the discovery request...";
            // 
            // m_tableLayoutPanelBottom
            // 
            this.m_tableLayoutPanelBottom.ColumnCount = 3;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_tableLayoutPanelBottom, 3);
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_tableLayoutPanelBottomLeft, 0, 0);
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_gridControlManageableCards, 2, 0);
            this.m_tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 138);
            this.m_tableLayoutPanelBottom.Margin = new Padding(0);
            this.m_tableLayoutPanelBottom.Name = "m_tableLayoutPanelBottom";
            this.m_tableLayoutPanelBottom.RowCount = 1;
            this.m_tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottom.Size = new System.Drawing.Size(894, 385);
            this.m_tableLayoutPanelBottom.TabIndex = 28;
            // 
            // m_tableLayoutPanelBottomLeft
            // 
            this.m_tableLayoutPanelBottomLeft.AutoSize = true;
            this.m_tableLayoutPanelBottomLeft.ColumnCount = 1;
            this.m_tableLayoutPanelBottomLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottomLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBottomLeft.Controls.Add(this.m_pictureEditCard, 0, 0);
            this.m_tableLayoutPanelBottomLeft.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelBottomLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelBottomLeft.Margin = new Padding(0);
            this.m_tableLayoutPanelBottomLeft.Name = "m_tableLayoutPanelBottomLeft";
            this.m_tableLayoutPanelBottomLeft.RowCount = 3;
            this.m_tableLayoutPanelBottomLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottomLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBottomLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.m_tableLayoutPanelBottomLeft.Size = new System.Drawing.Size(176, 385);
            this.m_tableLayoutPanelBottomLeft.TabIndex = 0;
            // 
            // m_pictureEditCard
            // 
            this.m_pictureEditCard.EditValue = ((System.Drawing.Image)(resources.GetObject("m_pictureEditCard.EditValue")));
            this.m_pictureEditCard.Location = new System.Drawing.Point(3, 3);
            this.m_pictureEditCard.Name = "m_pictureEditCard";
            this.m_pictureEditCard.Properties.ReadOnly = true;
            this.m_pictureEditCard.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            this.m_pictureEditCard.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.m_pictureEditCard.Size = new System.Drawing.Size(170, 294);
            this.m_pictureEditCard.TabIndex = 0;
            // 
            // m_gridControlManageableCards
            // 
            this.m_gridControlManageableCards.Dock = DockStyle.Fill;
            this.m_gridControlManageableCards.Location = new System.Drawing.Point(199, 3);
            this.m_gridControlManageableCards.MainView = this.m_gridViewManageableCards;
            this.m_gridControlManageableCards.Name = "m_gridControlManageableCards";
            this.m_gridControlManageableCards.Size = new System.Drawing.Size(692, 379);
            this.m_gridControlManageableCards.TabIndex = 1;
            this.m_gridControlManageableCards.ViewCollection.AddRange(new BaseView[] { this.m_gridViewManageableCards });
            // 
            // m_gridViewManageableCards
            // 
            this.m_gridViewManageableCards.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnCardName,
            this.m_gridColumnCardType,
            this.m_gridColumnCardSerialNumber,
            this.m_gridColumnCardSlot,
            this.m_gridColumnManaged,
            this.m_gridColumnEnabled,
            this.m_gridColumnIpAddress});
            this.m_gridViewManageableCards.GridControl = this.m_gridControlManageableCards;
            this.m_gridViewManageableCards.Name = "m_gridViewManageableCards";
            this.m_gridViewManageableCards.OptionsView.ShowGroupPanel = false;
            this.m_gridViewManageableCards.OptionsView.ShowIndicator = false;
            this.m_gridViewManageableCards.ValidatingEditor += OnGridViewManageableCardsValidatingEditor;
            // 
            // m_gridColumnCardName
            // 
            this.m_gridColumnCardName.Caption = "Name";
            this.m_gridColumnCardName.FieldName = nameof(ManagedCardInfo.Name);
            this.m_gridColumnCardName.Name = "m_gridColumnCardName";
            this.m_gridColumnCardName.Visible = true;
            this.m_gridColumnCardName.VisibleIndex = 0;
            // 
            // m_gridColumnCardType
            // 
            this.m_gridColumnCardType.Caption = "Type";
            this.m_gridColumnCardType.FieldName = nameof(ManagedCardInfo.Type);
            this.m_gridColumnCardType.Name = "m_gridColumnCardType";
            this.m_gridColumnCardType.Visible = true;
            this.m_gridColumnCardType.VisibleIndex = 1;
            // 
            // m_gridColumnCardSerialNumber
            // 
            this.m_gridColumnCardSerialNumber.Caption = "Serial number";
            this.m_gridColumnCardSerialNumber.FieldName = nameof(ManagedCardInfo.SerialNumber);
            this.m_gridColumnCardSerialNumber.Name = "m_gridColumnCardSerialNumber";
            this.m_gridColumnCardSerialNumber.Visible = true;
            this.m_gridColumnCardSerialNumber.VisibleIndex = 2;
            // 
            // m_gridColumnCardSlot
            // 
            this.m_gridColumnCardSlot.Caption = "Slot";
            this.m_gridColumnCardSlot.FieldName = "Slot";
            this.m_gridColumnCardSlot.Name = "m_gridColumnCardSlot";
            this.m_gridColumnCardSlot.OptionsColumn.FixedWidth = true;
            this.m_gridColumnCardSlot.Visible = true;
            this.m_gridColumnCardSlot.VisibleIndex = 3;
            // 
            // m_gridColumnIpAddress
            // 
            this.m_gridColumnIpAddress.Caption = "IP Address";
            this.m_gridColumnIpAddress.FieldName = nameof(ManagedCardInfo.IpAddress);
            this.m_gridColumnIpAddress.Name = "m_gridColumnIpAddress";
            this.m_gridColumnIpAddress.Visible = true;
            this.m_gridColumnIpAddress.VisibleIndex = 4;
            // 
            // m_gridColumnManaged
            // 
            this.m_gridColumnManaged.Caption = "Managed";
            this.m_gridColumnManaged.FieldName = nameof(ManagedCardInfo.Managed);
            this.m_gridColumnManaged.Name = "m_gridColumnManaged";
            this.m_gridColumnManaged.OptionsColumn.FixedWidth = true;
            this.m_gridColumnManaged.Visible = true;
            this.m_gridColumnManaged.VisibleIndex = 5;
            // 
            // m_gridColumnEnabled
            // 
            this.m_gridColumnEnabled.Caption = "Enabled";
            this.m_gridColumnEnabled.FieldName = nameof(ManagedCardInfo.Enabled);
            this.m_gridColumnEnabled.Name = "m_gridColumnEnabled";
            this.m_gridColumnEnabled.OptionsColumn.FixedWidth = true;
            this.m_gridColumnEnabled.Visible = true;
            this.m_gridColumnEnabled.VisibleIndex = 6;
            // 
            // m_splitterControlDescription
            // 
            this.m_splitterControlDescription.Dock = DockStyle.Bottom;
            this.m_splitterControlDescription.Location = new System.Drawing.Point(10, 528);
            this.m_splitterControlDescription.MinExtra = 305;
            this.m_splitterControlDescription.MinSize = 40;
            this.m_splitterControlDescription.Name = "m_splitterControlDescription";
            this.m_splitterControlDescription.Size = new System.Drawing.Size(894, 5);
            this.m_splitterControlDescription.TabIndex = 23;
            this.m_splitterControlDescription.TabStop = false;
            // 
            // m_allowDirectConnectionToManagedCards
            // 
            this.m_allowDirectConnectionToManagedCards.Location = new System.Drawing.Point(3, 121);
            this.m_allowDirectConnectionToManagedCards.Name = "m_allowDirectConnectionToManagedCards";
            this.m_allowDirectConnectionToManagedCards.Properties.Caption = "Allow direct connection to managed cards";
            this.m_allowDirectConnectionToManagedCards.Size = new System.Drawing.Size(250, 19);
            this.m_allowDirectConnectionToManagedCards.TabIndex = 29;
            // 
            // m_labelControlHelpImage
            // 
            this.m_labelControlHelpImage.Appearance.Image = Properties.Resources.img_help;
            this.m_labelControlHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelControlHelpImage.Appearance.Options.UseImage = true;
            this.m_labelControlHelpImage.Appearance.Options.UseImageAlign = true;
            resources.ApplyResources(this.m_labelControlHelpImage, "m_labelControlHelpImage");
            this.m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            // 
            // Telvodex2CardPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            
            this.Controls.Add(this.m_splitterControlDescription);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Controls.Add(this.m_tableLayoutPanelDescription);
            this.Name = "Telvodex2CardPane";
            this.Padding = new Padding(10);
            this.Size = new System.Drawing.Size(914, 643);
            this.m_tableLayoutPanelDescription.ResumeLayout(false);
            this.m_tableLayoutPanelDescription.PerformLayout();
            ((ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.m_lantariaTextBoxHostNameOrIpAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.m_lantariaComboBoxConnectionMode.Properties)).EndInit();
            ((ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((ISupportInitialize)(this.m_lantariaComboBoxSlot.Properties)).EndInit();
            ((ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
            this.m_tableLayoutPanelTopLeft.ResumeLayout(false);
            this.m_tableLayoutPanelTopLeft.PerformLayout();
            ((ISupportInitialize)(this.m_lantariaTextBoxSerialNumber.Properties)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelTopRight.ResumeLayout(false);
            this.m_tableLayoutPanelTopRight.PerformLayout();
            this.m_tableLayoutPanelBottom.ResumeLayout(false);
            this.m_tableLayoutPanelBottom.PerformLayout();
            this.m_tableLayoutPanelBottomLeft.ResumeLayout(false);
            ((ISupportInitialize)(this.m_pictureEditCard.Properties)).EndInit();
            ((ISupportInitialize)(this.m_gridControlManageableCards)).EndInit();
            ((ISupportInitialize)(this.m_gridViewManageableCards)).EndInit();
            ((ISupportInitialize)(this.m_allowDirectConnectionToManagedCards.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
