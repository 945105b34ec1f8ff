namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public class DmsXtranFilteredOrbitDataEntityPane : Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxXProcessingBlock;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxYProcessingBlock;
        private DevExpress.XtraTab.XtraTabControl m_tabctrlPaths;
        private DevExpress.XtraTab.XtraTabPage m_tabpageMainPath;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainPathMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private DevExpress.XtraEditors.LabelControl m_lblYVector;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_cbxState;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        protected global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxXVector;
        private DevExpress.XtraEditors.LabelControl m_lblXVector;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        protected global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxYVector;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;

        public DmsXtranFilteredOrbitDataEntityPane()
        {
            InitializeComponent();
            m_lantariaTextBoxXProcessingBlock.BindingAdapter =
                new Common.Binding.SimpleBindingAdapter<string,
                    ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranProcessingBlock>(
                    x => x != null ? x.Name : string.Empty); // getter
            m_lantariaTextBoxYProcessingBlock.BindingAdapter =
                new Common.Binding.SimpleBindingAdapter<string,
                    ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranProcessingBlock>(
                    x => x != null ? x.Name : string.Empty); // getter
            this.m_cbxXVector.Initialize<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(w => w.Name);
            this.m_cbxYVector.Initialize<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(w => w.Name);
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(
                m_txtName,
                StringTable.Get(15387));
            ControlsManager.RegisterControl(m_cbxState,
                StringTable.Get(15440),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator,
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(
                m_txtDescription,
                StringTable.Get(15435),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(
                m_lantariaTextBoxXProcessingBlock,
                StringTable.Get(15431),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(
                m_lantariaTextBoxYProcessingBlock,
                StringTable.Get(15532),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(
                m_cbxXVector,
                nameof(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranFilteredOrbitDataEntity.XVector),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(
                m_cbxYVector,
                nameof(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranFilteredOrbitDataEntity.YVector),
                AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
        }

        protected override void BindParameters()
        {
            var entity =
                GetObject<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranFilteredOrbitDataEntity>();
            if (entity.DualShaftRelativeProcessingBlock != null)
            {
                var xPb = entity.DualShaftRelativeProcessingBlock.XProcessingBlock;
                if (xPb != null)
                {
                    m_cbxXVector.SetItems<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(xPb
                        .GetEntities<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>().Values);
                }

                var yPb = entity.DualShaftRelativeProcessingBlock.YProcessingBlock;
                if (yPb != null)
                {
                    m_cbxYVector.SetItems<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(yPb
                        .GetEntities<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>().Values);
                }
            }

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            m_cbxXVector.SetItems<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(
                new ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity[]
                {
                });
            m_cbxYVector.SetItems<ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity>(
                new ch.AlraBex.Lantaria.Configuration.Dms.IDmsVectorDataEntity[]
                {
                });

            base.UnbindParameters();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            m_tabctrlPaths = new DevExpress.XtraTab.XtraTabControl();
            m_tabpageMainPath = new DevExpress.XtraTab.XtraTabPage();
            m_tlpMainPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            m_lblYVector = new DevExpress.XtraEditors.LabelControl();
            m_lblState = new DevExpress.XtraEditors.LabelControl();
            m_cbxState = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            m_cbxYVector = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            m_cbxXVector = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_lblXVector = new DevExpress.XtraEditors.LabelControl();
            m_txtName = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            m_lblName = new DevExpress.XtraEditors.LabelControl();
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            m_txtDescription = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            m_lantariaTextBoxXProcessingBlock = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            m_lantariaTextBoxYProcessingBlock = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).BeginInit();
            m_tabctrlPaths.SuspendLayout();
            m_tabpageMainPath.SuspendLayout();
            m_tlpMainPathMainLayout.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxState.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxYVector.Properties).BeginInit();
            m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxXVector.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
            m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxXProcessingBlock.Properties).BeginInit();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxYProcessingBlock.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tlpMain
            // 
            m_tlpMain.AutoSize = true;
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_tabctrlPaths, 0, 1);
            m_tlpMain.Controls.Add(groupControl1, 0, 0);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(10, 10);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.RowCount = 3;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.Size = new System.Drawing.Size(624, 379);
            m_tlpMain.TabIndex = 6;
            // 
            // m_tabctrlPaths
            // 
            m_tlpMain.SetColumnSpan(m_tabctrlPaths, 3);
            m_tabctrlPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tabctrlPaths.Location = new System.Drawing.Point(3, 55);
            m_tabctrlPaths.Name = "m_tabctrlPaths";
            m_tabctrlPaths.SelectedTabPage = m_tabpageMainPath;
            m_tabctrlPaths.Size = new System.Drawing.Size(618, 300);
            m_tabctrlPaths.TabIndex = 36;
            m_tabctrlPaths.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { m_tabpageMainPath });
            // 
            // m_tabpageMainPath
            // 
            m_tabpageMainPath.Controls.Add(m_tlpMainPathMainLayout);
            m_tabpageMainPath.Name = "m_tabpageMainPath";
            m_tabpageMainPath.Padding = new System.Windows.Forms.Padding(10);
            m_tabpageMainPath.Size = new System.Drawing.Size(612, 272);
            m_tabpageMainPath.Text = "Main path";
            // 
            // m_tlpMainPathMainLayout
            // 
            m_tlpMainPathMainLayout.ColumnCount = 1;
            m_tlpMainPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainPathMainLayout.Controls.Add(tableLayoutPanel4, 0, 1);
            m_tlpMainPathMainLayout.Controls.Add(m_tlpDescription, 0, 3);
            m_tlpMainPathMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainPathMainLayout.Location = new System.Drawing.Point(10, 10);
            m_tlpMainPathMainLayout.Name = "m_tlpMainPathMainLayout";
            m_tlpMainPathMainLayout.RowCount = 4;
            m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainPathMainLayout.Size = new System.Drawing.Size(592, 252);
            m_tlpMainPathMainLayout.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.Controls.Add(m_tlpRight, 2, 0);
            tableLayoutPanel4.Controls.Add(m_tlpLeft, 0, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 3;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.Size = new System.Drawing.Size(586, 48);
            tableLayoutPanel4.TabIndex = 9;
            // 
            // m_tlpRight
            // 
            m_tlpRight.AutoSize = true;
            m_tlpRight.ColumnCount = 2;
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_lblYVector, 0, 1);
            m_tlpRight.Controls.Add(m_lblState, 0, 0);
            m_tlpRight.Controls.Add(m_cbxState, 1, 0);
            m_tlpRight.Controls.Add(m_cbxYVector, 1, 1);
            m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRight.Location = new System.Drawing.Point(303, 0);
            m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRight.Name = "m_tlpRight";
            m_tlpRight.RowCount = 2;
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpRight.Size = new System.Drawing.Size(283, 48);
            m_tlpRight.TabIndex = 1;
            // 
            // m_lblYVector
            // 
            m_lblYVector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblYVector.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblYVector.Location = new System.Drawing.Point(3, 29);
            m_lblYVector.Name = "m_lblYVector";
            m_lblYVector.Size = new System.Drawing.Size(44, 13);
            m_lblYVector.TabIndex = 4;
            m_lblYVector.Text = "Y vector:";
            // 
            // m_lblState
            // 
            m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblState.Location = new System.Drawing.Point(3, 5);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(30, 13);
            m_lblState.TabIndex = 0;
            m_lblState.Text = "State:";
            // 
            // m_cbxState
            // 
            m_cbxState.BindingPropertyName = null;
            m_cbxState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxState.Location = new System.Drawing.Point(52, 3);
            m_cbxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxState.Name = "m_cbxState";
            m_cbxState.Properties.AutoComplete = false;
            m_cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxState.SelectedValue = null;
            m_cbxState.Size = new System.Drawing.Size(228, 20);
            m_cbxState.TabIndex = 3;
            // 
            // m_cbxYVector
            // 
            m_cbxYVector.BindingPropertyName = null;
            m_cbxYVector.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxYVector.Location = new System.Drawing.Point(52, 27);
            m_cbxYVector.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxYVector.Name = "m_cbxYVector";
            m_cbxYVector.Properties.AutoComplete = false;
            m_cbxYVector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxYVector.SelectedValue = null;
            m_cbxYVector.Size = new System.Drawing.Size(228, 20);
            m_cbxYVector.TabIndex = 35;
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.AutoSize = true;
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_cbxXVector, 1, 1);
            m_tlpLeft.Controls.Add(m_lblXVector, 0, 1);
            m_tlpLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeft.Name = "m_tlpLeft";
            m_tlpLeft.RowCount = 2;
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpLeft.Size = new System.Drawing.Size(283, 48);
            m_tlpLeft.TabIndex = 0;
            // 
            // m_cbxXVector
            // 
            m_cbxXVector.BindingPropertyName = null;
            m_cbxXVector.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxXVector.Location = new System.Drawing.Point(52, 27);
            m_cbxXVector.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxXVector.Name = "m_cbxXVector";
            m_cbxXVector.Properties.AutoComplete = false;
            m_cbxXVector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxXVector.SelectedValue = null;
            m_cbxXVector.Size = new System.Drawing.Size(228, 20);
            m_cbxXVector.TabIndex = 34;
            // 
            // m_lblXVector
            // 
            m_lblXVector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblXVector.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblXVector.Location = new System.Drawing.Point(3, 29);
            m_lblXVector.Name = "m_lblXVector";
            m_lblXVector.Size = new System.Drawing.Size(44, 13);
            m_lblXVector.TabIndex = 4;
            m_lblXVector.Text = "X vector:";
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.EditValue = "";
            m_txtName.Location = new System.Drawing.Point(52, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new System.Drawing.Size(228, 20);
            m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblName.Location = new System.Drawing.Point(3, 5);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(31, 13);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.AutoSize = true;
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpDescription.Location = new System.Drawing.Point(3, 57);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpDescription.Size = new System.Drawing.Size(586, 192);
            m_tlpDescription.TabIndex = 7;
            // 
            // m_lblDescription
            // 
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(3, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(580, 13);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.EditValue = "";
            m_txtDescription.Location = new System.Drawing.Point(2, 22);
            m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtDescription.MaximumSize = new System.Drawing.Size(0, 150);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(581, 150);
            m_txtDescription.TabIndex = 1;
            // 
            // groupControl1
            // 
            groupControl1.AutoSize = true;
            m_tlpMain.SetColumnSpan(groupControl1, 3);
            groupControl1.Controls.Add(tableLayoutPanel1);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(3, 3);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(618, 46);
            groupControl1.TabIndex = 34;
            groupControl1.Text = "Selected processing blocks:";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 2, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(614, 24);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(labelControl1, 0, 0);
            tableLayoutPanel2.Controls.Add(m_lantariaTextBoxXProcessingBlock, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.Size = new System.Drawing.Size(297, 24);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // labelControl1
            // 
            labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelControl1.Location = new System.Drawing.Point(3, 5);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(91, 13);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "Input processing block:";
            // 
            // m_lantariaTextBoxXProcessingBlock
            // 
            m_lantariaTextBoxXProcessingBlock.BindingPropertyName = null;
            m_lantariaTextBoxXProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lantariaTextBoxXProcessingBlock.EditValue = "";
            m_lantariaTextBoxXProcessingBlock.Enabled = false;
            m_lantariaTextBoxXProcessingBlock.Location = new System.Drawing.Point(99, 3);
            m_lantariaTextBoxXProcessingBlock.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_lantariaTextBoxXProcessingBlock.Name = "m_lantariaTextBoxXProcessingBlock";
            m_lantariaTextBoxXProcessingBlock.Properties.AutoHeight = false;
            m_lantariaTextBoxXProcessingBlock.Size = new System.Drawing.Size(195, 20);
            m_lantariaTextBoxXProcessingBlock.TabIndex = 4;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(m_lantariaTextBoxYProcessingBlock, 0, 1);
            tableLayoutPanel3.Controls.Add(labelControl3, 0, 1);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(317, 0);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.Size = new System.Drawing.Size(297, 24);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // m_lantariaTextBoxYProcessingBlock
            // 
            m_lantariaTextBoxYProcessingBlock.BindingPropertyName = null;
            m_lantariaTextBoxYProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lantariaTextBoxYProcessingBlock.EditValue = "";
            m_lantariaTextBoxYProcessingBlock.Enabled = false;
            m_lantariaTextBoxYProcessingBlock.Location = new System.Drawing.Point(99, 3);
            m_lantariaTextBoxYProcessingBlock.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_lantariaTextBoxYProcessingBlock.Name = "m_lantariaTextBoxYProcessingBlock";
            m_lantariaTextBoxYProcessingBlock.Properties.AutoHeight = false;
            m_lantariaTextBoxYProcessingBlock.Size = new System.Drawing.Size(195, 20);
            m_lantariaTextBoxYProcessingBlock.TabIndex = 5;
            // 
            // labelControl3
            // 
            labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl3.Location = new System.Drawing.Point(3, 5);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(91, 13);
            labelControl3.TabIndex = 1;
            labelControl3.Text = "Input processing block:";
            // 
            // DmsXtranFilteredOrbitDataEntityPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_tlpMain);
            Name = "DmsXtranFilteredOrbitDataEntityPane";
            Padding = new System.Windows.Forms.Padding(10);
            Size = new System.Drawing.Size(644, 399);
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).EndInit();
            m_tabctrlPaths.ResumeLayout(false);
            m_tabpageMainPath.ResumeLayout(false);
            m_tlpMainPathMainLayout.ResumeLayout(false);
            m_tlpMainPathMainLayout.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxState.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxYVector.Properties).EndInit();
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxXVector.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxXProcessingBlock.Properties).EndInit();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxYProcessingBlock.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
