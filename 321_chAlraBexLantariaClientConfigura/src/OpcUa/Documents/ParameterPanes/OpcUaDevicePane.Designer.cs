using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    partial class OpcUaDevicePane
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _labelOpcUaServerUrl = new System.Windows.Forms.Label();
            _buttonBrowse = new Nevron.UI.WinForm.Controls.NButton();
            _panelTop = new Nevron.UI.WinForm.Controls.NUIPanel();
            _tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            _groupBoxAuthenticationSettings = new Nevron.UI.WinForm.Controls.NGroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            _labelControlCertificateInfo = new DevExpress.XtraEditors.LabelControl();
            _fileBrowserButtonEditCertificate = new Controls.FileBrowserButtonEdit();
            _labelCertificatePassword = new System.Windows.Forms.Label();
            _labelCertificateFile = new System.Windows.Forms.Label();
            _radioButtonCertificate = new Controls.RadioButton.LantariaRadioButton();
            _textBoxPassword = new Controls.TextBox.LantariaTextBox();
            _textBoxUserName = new Controls.TextBox.LantariaTextBox();
            _radioButtonUserAuthentication = new Controls.RadioButton.LantariaRadioButton();
            _radioButtonAnonymous = new Controls.RadioButton.LantariaRadioButton();
            _labelPassword = new System.Windows.Forms.Label();
            _labelUserName = new System.Windows.Forms.Label();
            _groupBoxSecuritySettings = new Nevron.UI.WinForm.Controls.NGroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            _comboBoxMessageSecurityMode = new Controls.ComboBox.LantariaComboBox();
            _labelMessageSecurityMode = new System.Windows.Forms.Label();
            _comboBoxSecurityPolicy = new Controls.ComboBox.LantariaComboBox();
            _labelSecurityPolicy = new System.Windows.Forms.Label();
            _enabledDisabledBoxState = new Controls.ComboBox.LantariaEnabledDisabledBox();
            _labelState = new System.Windows.Forms.Label();
            _treeListProcessingBlocks = new Nevron.UI.WinForm.Controls.NTreeList();
            _labelProcessingBlocks = new System.Windows.Forms.Label();
            _labelName = new System.Windows.Forms.Label();
            _textBoxName = new Controls.TextBox.LantariaTextBox();
            _groupBoxOpcUaServer = new Nevron.UI.WinForm.Controls.NGroupBox();
            _tableLayoutPanelOpcUaServer = new System.Windows.Forms.TableLayoutPanel();
            _textBoxOpcUaServerUrl = new Controls.TextBox.LantariaTextBox();
            _splitterMain = new Nevron.UI.WinForm.Controls.NSplitter();
            _panelBottom = new Nevron.UI.WinForm.Controls.NUIPanel();
            _tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            _labelDescription = new System.Windows.Forms.Label();
            _memoBoxDescription = new Controls.TextBox.LantariaMemoBox();
            var treeListColumnProcessingBlock = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            _textBoxCertificatePassword = new Controls.TextBox.LantariaTextBox();
            _panelTop.SuspendLayout();
            _tableLayoutPanelTop.SuspendLayout();
            _groupBoxAuthenticationSettings.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_fileBrowserButtonEditCertificate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonCertificate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxUserName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonUserAuthentication.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonAnonymous.Properties).BeginInit();
            _groupBoxSecuritySettings.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_comboBoxMessageSecurityMode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_comboBoxSecurityPolicy.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_enabledDisabledBoxState.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxName.Properties).BeginInit();
            _groupBoxOpcUaServer.SuspendLayout();
            _tableLayoutPanelOpcUaServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_textBoxOpcUaServerUrl.Properties).BeginInit();
            _panelBottom.SuspendLayout();
            _tableLayoutPanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_memoBoxDescription.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxCertificatePassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // _labelOpcUaServerUrl
            // 
            _labelOpcUaServerUrl.AutoSize = true;
            _labelOpcUaServerUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelOpcUaServerUrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelOpcUaServerUrl.Location = new System.Drawing.Point(5, 5);
            _labelOpcUaServerUrl.Margin = new System.Windows.Forms.Padding(0);
            _labelOpcUaServerUrl.Name = "_labelOpcUaServerUrl";
            _labelOpcUaServerUrl.Size = new System.Drawing.Size(150, 24);
            _labelOpcUaServerUrl.TabIndex = 60;
            _labelOpcUaServerUrl.Text = "ServerUrl";
            _labelOpcUaServerUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _buttonBrowse
            // 
            _buttonBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _buttonBrowse.Location = new System.Drawing.Point(466, 5);
            _buttonBrowse.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            _buttonBrowse.Name = "_buttonBrowse";
            _buttonBrowse.Size = new System.Drawing.Size(71, 23);
            _buttonBrowse.TabIndex = 68;
            _buttonBrowse.Text = "Browse...";
            _buttonBrowse.UseVisualStyleBackColor = false;
            _buttonBrowse.Click += OnBrowseClick;
            // 
            // _panelTop
            // 
            _panelTop.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            _panelTop.Controls.Add(_tableLayoutPanelTop);
            _panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelTop.Location = new System.Drawing.Point(0, 0);
            _panelTop.Name = "_panelTop";
            _panelTop.Size = new System.Drawing.Size(591, 497);
            _panelTop.TabIndex = 4;
            _panelTop.Text = "_panelTop";
            _panelTop.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelTop
            // 
            _tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelTop.ColumnCount = 5;
            _tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelTop.Controls.Add(_groupBoxAuthenticationSettings, 0, 3);
            _tableLayoutPanelTop.Controls.Add(_groupBoxSecuritySettings, 0, 2);
            _tableLayoutPanelTop.Controls.Add(_enabledDisabledBoxState, 4, 0);
            _tableLayoutPanelTop.Controls.Add(_labelState, 3, 0);
            _tableLayoutPanelTop.Controls.Add(_treeListProcessingBlocks, 0, 5);
            _tableLayoutPanelTop.Controls.Add(_labelProcessingBlocks, 0, 4);
            _tableLayoutPanelTop.Controls.Add(_labelName, 0, 0);
            _tableLayoutPanelTop.Controls.Add(_textBoxName, 1, 0);
            _tableLayoutPanelTop.Controls.Add(_groupBoxOpcUaServer, 0, 1);
            _tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelTop.Name = "_tableLayoutPanelTop";
            _tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10, 10, 15, 10);
            _tableLayoutPanelTop.RowCount = 6;
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 208F));
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelTop.Size = new System.Drawing.Size(591, 497);
            _tableLayoutPanelTop.TabIndex = 0;
            // 
            // _groupBoxAuthenticationSettings
            // 
            _groupBoxAuthenticationSettings.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_groupBoxAuthenticationSettings, 5);
            _groupBoxAuthenticationSettings.Controls.Add(tableLayoutPanel2);
            _groupBoxAuthenticationSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupBoxAuthenticationSettings.Location = new System.Drawing.Point(13, 184);
            _groupBoxAuthenticationSettings.Name = "_groupBoxAuthenticationSettings";
            _groupBoxAuthenticationSettings.Size = new System.Drawing.Size(560, 202);
            _groupBoxAuthenticationSettings.TabIndex = 34;
            _groupBoxAuthenticationSettings.TabStop = false;
            _groupBoxAuthenticationSettings.Text = "Authentication settings";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(_textBoxCertificatePassword, 1, 6);
            tableLayoutPanel2.Controls.Add(_labelControlCertificateInfo, 2, 5);
            tableLayoutPanel2.Controls.Add(_fileBrowserButtonEditCertificate, 1, 5);
            tableLayoutPanel2.Controls.Add(_labelCertificatePassword, 0, 6);
            tableLayoutPanel2.Controls.Add(_labelCertificateFile, 0, 5);
            tableLayoutPanel2.Controls.Add(_radioButtonCertificate, 0, 4);
            tableLayoutPanel2.Controls.Add(_textBoxPassword, 1, 3);
            tableLayoutPanel2.Controls.Add(_textBoxUserName, 1, 2);
            tableLayoutPanel2.Controls.Add(_radioButtonUserAuthentication, 0, 1);
            tableLayoutPanel2.Controls.Add(_radioButtonAnonymous, 0, 0);
            tableLayoutPanel2.Controls.Add(_labelPassword, 0, 3);
            tableLayoutPanel2.Controls.Add(_labelUserName, 0, 2);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel2.Name = "_tableLayoutPanelGeneralSettings";
            tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(5, 5, 15, 5);
            tableLayoutPanel2.RowCount = 8;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(554, 183);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // _labelControlCertificateInfo
            // 
            _labelControlCertificateInfo.Appearance.Options.UseImage = true;
            _labelControlCertificateInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _labelControlCertificateInfo.Location = new System.Drawing.Point(518, 128);
            _labelControlCertificateInfo.Name = "_labelControlCertificateInfo";
            _labelControlCertificateInfo.Size = new System.Drawing.Size(18, 18);
            _labelControlCertificateInfo.TabIndex = 85;
            _labelControlCertificateInfo.ToolTip = Properties.Resources.PathPlaceholderInfo;
            _labelControlCertificateInfo.UseMnemonic = false;
            // 
            // _fileBrowserButtonEditCertificate
            // 
            _fileBrowserButtonEditCertificate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _fileBrowserButtonEditCertificate.BindingPropertyName = null;
            _fileBrowserButtonEditCertificate.Filter = "";
            _fileBrowserButtonEditCertificate.Location = new System.Drawing.Point(155, 127);
            _fileBrowserButtonEditCertificate.Margin = new System.Windows.Forms.Padding(0);
            _fileBrowserButtonEditCertificate.Multiselect = false;
            _fileBrowserButtonEditCertificate.Name = "_fileBrowserButtonEditCertificate";
            _fileBrowserButtonEditCertificate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            _fileBrowserButtonEditCertificate.Size = new System.Drawing.Size(360, 20);
            _fileBrowserButtonEditCertificate.TabIndex = 83;
            _fileBrowserButtonEditCertificate.ValidateNames = false;
            // 
            // _labelCertificatePassword
            // 
            _labelCertificatePassword.AutoSize = true;
            _labelCertificatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelCertificatePassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelCertificatePassword.Location = new System.Drawing.Point(5, 149);
            _labelCertificatePassword.Margin = new System.Windows.Forms.Padding(0);
            _labelCertificatePassword.Name = "_labelCertificatePassword";
            _labelCertificatePassword.Size = new System.Drawing.Size(150, 24);
            _labelCertificatePassword.TabIndex = 82;
            _labelCertificatePassword.Text = "Password";
            _labelCertificatePassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelCertificateFile
            // 
            _labelCertificateFile.AutoSize = true;
            _labelCertificateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelCertificateFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelCertificateFile.Location = new System.Drawing.Point(5, 125);
            _labelCertificateFile.Margin = new System.Windows.Forms.Padding(0);
            _labelCertificateFile.Name = "_labelCertificateFile";
            _labelCertificateFile.Size = new System.Drawing.Size(150, 24);
            _labelCertificateFile.TabIndex = 81;
            _labelCertificateFile.Text = "Certificate";
            _labelCertificateFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _radioButtonCertificate
            // 
            _radioButtonCertificate.BindingPropertyName = null;
            _radioButtonCertificate.Location = new System.Drawing.Point(5, 104);
            _radioButtonCertificate.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            _radioButtonCertificate.Name = "_radioButtonCertificate";
            _radioButtonCertificate.Properties.Caption = "Certificate";
            _radioButtonCertificate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            _radioButtonCertificate.Properties.RadioGroupIndex = 0;
            _radioButtonCertificate.Size = new System.Drawing.Size(130, 19);
            _radioButtonCertificate.TabIndex = 80;
            _radioButtonCertificate.TabStop = false;
            _radioButtonCertificate.Tag = "";
            _radioButtonCertificate.CheckedChanged += OnRadioButtonAuthenticationCheckedChanged;
            // 
            // _textBoxPassword
            // 
            _textBoxPassword.BindingPropertyName = null;
            tableLayoutPanel2.SetColumnSpan(_textBoxPassword, 2);
            _textBoxPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxPassword.Location = new System.Drawing.Point(157, 79);
            _textBoxPassword.Margin = new System.Windows.Forms.Padding(2);
            _textBoxPassword.Name = "_textBoxPassword";
            _textBoxPassword.Size = new System.Drawing.Size(380, 20);
            _textBoxPassword.TabIndex = 79;
            // 
            // _textBoxUserName
            // 
            _textBoxUserName.BindingPropertyName = null;
            tableLayoutPanel2.SetColumnSpan(_textBoxUserName, 2);
            _textBoxUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxUserName.Location = new System.Drawing.Point(157, 55);
            _textBoxUserName.Margin = new System.Windows.Forms.Padding(2);
            _textBoxUserName.Name = "_textBoxUserName";
            _textBoxUserName.Size = new System.Drawing.Size(380, 20);
            _textBoxUserName.TabIndex = 78;
            // 
            // _radioButtonUserAuthentication
            // 
            _radioButtonUserAuthentication.BindingPropertyName = null;
            _radioButtonUserAuthentication.Location = new System.Drawing.Point(5, 32);
            _radioButtonUserAuthentication.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            _radioButtonUserAuthentication.Name = "_radioButtonUserAuthentication";
            _radioButtonUserAuthentication.Properties.Caption = "User authentication";
            _radioButtonUserAuthentication.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            _radioButtonUserAuthentication.Properties.RadioGroupIndex = 0;
            _radioButtonUserAuthentication.Size = new System.Drawing.Size(130, 19);
            _radioButtonUserAuthentication.TabIndex = 77;
            _radioButtonUserAuthentication.TabStop = false;
            _radioButtonUserAuthentication.Tag = "";
            _radioButtonUserAuthentication.CheckedChanged += OnRadioButtonAuthenticationCheckedChanged;
            // 
            // _radioButtonAnonymous
            // 
            _radioButtonAnonymous.BindingPropertyName = null;
            _radioButtonAnonymous.EditValue = true;
            _radioButtonAnonymous.Location = new System.Drawing.Point(5, 8);
            _radioButtonAnonymous.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            _radioButtonAnonymous.Name = "_radioButtonAnonymous";
            _radioButtonAnonymous.Properties.Caption = "Anonymous";
            _radioButtonAnonymous.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            _radioButtonAnonymous.Properties.RadioGroupIndex = 0;
            _radioButtonAnonymous.Size = new System.Drawing.Size(130, 19);
            _radioButtonAnonymous.TabIndex = 76;
            _radioButtonAnonymous.Tag = "";
            _radioButtonAnonymous.CheckedChanged += OnRadioButtonAuthenticationCheckedChanged;
            // 
            // _labelPassword
            // 
            _labelPassword.AutoSize = true;
            _labelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelPassword.Location = new System.Drawing.Point(5, 77);
            _labelPassword.Margin = new System.Windows.Forms.Padding(0);
            _labelPassword.Name = "_labelPassword";
            _labelPassword.Size = new System.Drawing.Size(150, 24);
            _labelPassword.TabIndex = 74;
            _labelPassword.Text = "Password";
            _labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelUserName
            // 
            _labelUserName.AutoSize = true;
            _labelUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelUserName.Location = new System.Drawing.Point(5, 53);
            _labelUserName.Margin = new System.Windows.Forms.Padding(0);
            _labelUserName.Name = "_labelUserName";
            _labelUserName.Size = new System.Drawing.Size(150, 24);
            _labelUserName.TabIndex = 72;
            _labelUserName.Text = "User name";
            _labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _groupBoxSecuritySettings
            // 
            _groupBoxSecuritySettings.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_groupBoxSecuritySettings, 5);
            _groupBoxSecuritySettings.Controls.Add(tableLayoutPanel1);
            _groupBoxSecuritySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupBoxSecuritySettings.Location = new System.Drawing.Point(13, 97);
            _groupBoxSecuritySettings.Name = "_groupBoxSecuritySettings";
            _groupBoxSecuritySettings.Size = new System.Drawing.Size(560, 81);
            _groupBoxSecuritySettings.TabIndex = 33;
            _groupBoxSecuritySettings.TabStop = false;
            _groupBoxSecuritySettings.Text = "Security settings";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(_comboBoxMessageSecurityMode, 1, 1);
            tableLayoutPanel1.Controls.Add(_labelMessageSecurityMode, 0, 1);
            tableLayoutPanel1.Controls.Add(_comboBoxSecurityPolicy, 1, 0);
            tableLayoutPanel1.Controls.Add(_labelSecurityPolicy, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel1.Name = "_tableLayoutPanelGeneralSettings";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 5, 15, 5);
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(554, 62);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // _comboBoxMessageSecurityMode
            // 
            _comboBoxMessageSecurityMode.BindingPropertyName = null;
            _comboBoxMessageSecurityMode.Dock = System.Windows.Forms.DockStyle.Fill;
            _comboBoxMessageSecurityMode.Location = new System.Drawing.Point(157, 32);
            _comboBoxMessageSecurityMode.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _comboBoxMessageSecurityMode.Name = "_comboBoxMessageSecurityMode";
            _comboBoxMessageSecurityMode.Properties.AutoComplete = false;
            _comboBoxMessageSecurityMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _comboBoxMessageSecurityMode.SelectedValue = null;
            _comboBoxMessageSecurityMode.Size = new System.Drawing.Size(379, 20);
            _comboBoxMessageSecurityMode.TabIndex = 75;
            // 
            // _labelMessageSecurityMode
            // 
            _labelMessageSecurityMode.AutoSize = true;
            _labelMessageSecurityMode.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelMessageSecurityMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelMessageSecurityMode.Location = new System.Drawing.Point(5, 29);
            _labelMessageSecurityMode.Margin = new System.Windows.Forms.Padding(0);
            _labelMessageSecurityMode.Name = "_labelMessageSecurityMode";
            _labelMessageSecurityMode.Size = new System.Drawing.Size(150, 24);
            _labelMessageSecurityMode.TabIndex = 74;
            _labelMessageSecurityMode.Text = "Message security mode";
            _labelMessageSecurityMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _comboBoxSecurityPolicy
            // 
            _comboBoxSecurityPolicy.BindingPropertyName = null;
            _comboBoxSecurityPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
            _comboBoxSecurityPolicy.Location = new System.Drawing.Point(157, 8);
            _comboBoxSecurityPolicy.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _comboBoxSecurityPolicy.Name = "_comboBoxSecurityPolicy";
            _comboBoxSecurityPolicy.Properties.AutoComplete = false;
            _comboBoxSecurityPolicy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _comboBoxSecurityPolicy.SelectedValue = null;
            _comboBoxSecurityPolicy.Size = new System.Drawing.Size(379, 20);
            _comboBoxSecurityPolicy.TabIndex = 73;
            // 
            // _labelSecurityPolicy
            // 
            _labelSecurityPolicy.AutoSize = true;
            _labelSecurityPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelSecurityPolicy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelSecurityPolicy.Location = new System.Drawing.Point(5, 5);
            _labelSecurityPolicy.Margin = new System.Windows.Forms.Padding(0);
            _labelSecurityPolicy.Name = "_labelSecurityPolicy";
            _labelSecurityPolicy.Size = new System.Drawing.Size(150, 24);
            _labelSecurityPolicy.TabIndex = 72;
            _labelSecurityPolicy.Text = "Securit policy";
            _labelSecurityPolicy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _enabledDisabledBoxState
            // 
            _enabledDisabledBoxState.BindingPropertyName = null;
            _enabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
            _enabledDisabledBoxState.EditValue = false;
            _enabledDisabledBoxState.Location = new System.Drawing.Point(347, 13);
            _enabledDisabledBoxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            _enabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _enabledDisabledBoxState.SelectedValue = false;
            _enabledDisabledBoxState.Size = new System.Drawing.Size(226, 20);
            _enabledDisabledBoxState.TabIndex = 32;
            // 
            // _labelState
            // 
            _labelState.AutoSize = true;
            _labelState.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelState.Location = new System.Drawing.Point(307, 10);
            _labelState.Name = "_labelState";
            _labelState.Size = new System.Drawing.Size(35, 24);
            _labelState.TabIndex = 31;
            _labelState.Text = "State";
            _labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _treeListProcessingBlocks
            // 
            treeListColumnProcessingBlock.Header.Name = "";
            treeListColumnProcessingBlock.Header.Text = "Processing block";
            treeListColumnProcessingBlock.Name = "Configurator";
            _treeListProcessingBlocks.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] { treeListColumnProcessingBlock });
            _tableLayoutPanelTop.SetColumnSpan(_treeListProcessingBlocks, 5);
            _treeListProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            _treeListProcessingBlocks.Location = new System.Drawing.Point(13, 416);
            _treeListProcessingBlocks.Name = "_treeListProcessingBlocks";
            _treeListProcessingBlocks.Size = new System.Drawing.Size(560, 68);
            _treeListProcessingBlocks.TabIndex = 30;
            // 
            // _labelProcessingBlocks
            // 
            _labelProcessingBlocks.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_labelProcessingBlocks, 5);
            _labelProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelProcessingBlocks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelProcessingBlocks.Location = new System.Drawing.Point(13, 389);
            _labelProcessingBlocks.Name = "_labelProcessingBlocks";
            _labelProcessingBlocks.Size = new System.Drawing.Size(560, 24);
            _labelProcessingBlocks.TabIndex = 28;
            _labelProcessingBlocks.Text = "Processing blocks";
            _labelProcessingBlocks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelName
            // 
            _labelName.AutoSize = true;
            _labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelName.Location = new System.Drawing.Point(13, 10);
            _labelName.Name = "_labelName";
            _labelName.Size = new System.Drawing.Size(38, 24);
            _labelName.TabIndex = 24;
            _labelName.Text = "Name";
            _labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxName
            // 
            _textBoxName.BindingPropertyName = null;
            _textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxName.Location = new System.Drawing.Point(56, 12);
            _textBoxName.Margin = new System.Windows.Forms.Padding(2);
            _textBoxName.Name = "_textBoxName";
            _textBoxName.Size = new System.Drawing.Size(226, 20);
            _textBoxName.TabIndex = 1;
            // 
            // _groupBoxOpcUaServer
            // 
            _groupBoxOpcUaServer.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_groupBoxOpcUaServer, 5);
            _groupBoxOpcUaServer.Controls.Add(_tableLayoutPanelOpcUaServer);
            _groupBoxOpcUaServer.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupBoxOpcUaServer.Location = new System.Drawing.Point(13, 37);
            _groupBoxOpcUaServer.Name = "_groupBoxOpcUaServer";
            _groupBoxOpcUaServer.Size = new System.Drawing.Size(560, 54);
            _groupBoxOpcUaServer.TabIndex = 20;
            _groupBoxOpcUaServer.TabStop = false;
            _groupBoxOpcUaServer.Text = "OPC UA Server";
            // 
            // _tableLayoutPanelOpcUaServer
            // 
            _tableLayoutPanelOpcUaServer.ColumnCount = 3;
            _tableLayoutPanelOpcUaServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            _tableLayoutPanelOpcUaServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelOpcUaServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            _tableLayoutPanelOpcUaServer.Controls.Add(_textBoxOpcUaServerUrl, 1, 0);
            _tableLayoutPanelOpcUaServer.Controls.Add(_buttonBrowse, 2, 0);
            _tableLayoutPanelOpcUaServer.Controls.Add(_labelOpcUaServerUrl, 0, 0);
            _tableLayoutPanelOpcUaServer.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelOpcUaServer.Location = new System.Drawing.Point(3, 16);
            _tableLayoutPanelOpcUaServer.Name = "_tableLayoutPanelGeneralSettings";
            _tableLayoutPanelOpcUaServer.Padding = new System.Windows.Forms.Padding(5, 5, 15, 5);
            _tableLayoutPanelOpcUaServer.RowCount = 2;
            _tableLayoutPanelOpcUaServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tableLayoutPanelOpcUaServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelOpcUaServer.Size = new System.Drawing.Size(554, 35);
            _tableLayoutPanelOpcUaServer.TabIndex = 0;
            // 
            // _textBoxOpcUaServerUrl
            // 
            _textBoxOpcUaServerUrl.BindingPropertyName = null;
            _textBoxOpcUaServerUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxOpcUaServerUrl.Location = new System.Drawing.Point(157, 7);
            _textBoxOpcUaServerUrl.Margin = new System.Windows.Forms.Padding(2);
            _textBoxOpcUaServerUrl.Name = "_textBoxOpcUaServerUrl";
            _textBoxOpcUaServerUrl.Size = new System.Drawing.Size(305, 20);
            _textBoxOpcUaServerUrl.TabIndex = 69;
            // 
            // _splitterMain
            // 
            _splitterMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            _splitterMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _splitterMain.Location = new System.Drawing.Point(0, 497);
            _splitterMain.MinExtra = 530;
            _splitterMain.MinimumSize = new System.Drawing.Size(34, 5);
            _splitterMain.MinSize = 0;
            _splitterMain.Name = "_splitterMain";
            _splitterMain.Size = new System.Drawing.Size(591, 5);
            _splitterMain.TabIndex = 3;
            _splitterMain.TabStop = false;
            // 
            // _panelBottom
            // 
            _panelBottom.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            _panelBottom.Controls.Add(_tableLayoutPanelBottom);
            _panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            _panelBottom.Location = new System.Drawing.Point(0, 502);
            _panelBottom.MinimumSize = new System.Drawing.Size(0, 120);
            _panelBottom.Name = "_panelBottom";
            _panelBottom.Size = new System.Drawing.Size(591, 120);
            _panelBottom.TabIndex = 5;
            _panelBottom.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelBottom
            // 
            _tableLayoutPanelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelBottom.ColumnCount = 1;
            _tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelBottom.Controls.Add(_labelDescription, 0, 0);
            _tableLayoutPanelBottom.Controls.Add(_memoBoxDescription, 0, 1);
            _tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelBottom.Name = "_tableLayoutPanelBottom";
            _tableLayoutPanelBottom.Padding = new System.Windows.Forms.Padding(10, 10, 15, 10);
            _tableLayoutPanelBottom.RowCount = 2;
            _tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelBottom.Size = new System.Drawing.Size(591, 120);
            _tableLayoutPanelBottom.TabIndex = 0;
            // 
            // _labelDescription
            // 
            _labelDescription.AutoSize = true;
            _labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            _labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _labelDescription.Location = new System.Drawing.Point(13, 10);
            _labelDescription.Name = "_labelDescription";
            _labelDescription.Size = new System.Drawing.Size(560, 24);
            _labelDescription.TabIndex = 0;
            _labelDescription.Text = "Description";
            _labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _memoBoxDescription
            // 
            _memoBoxDescription.BindingPropertyName = null;
            _memoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            _memoBoxDescription.Location = new System.Drawing.Point(12, 37);
            _memoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _memoBoxDescription.Name = "_memoBoxDescription";
            _memoBoxDescription.Size = new System.Drawing.Size(561, 72);
            _memoBoxDescription.TabIndex = 40;
            // 
            // _textBoxCertificatePassword
            // 
            _textBoxCertificatePassword.BindingPropertyName = null;
            _textBoxCertificatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxCertificatePassword.Location = new System.Drawing.Point(157, 151);
            _textBoxCertificatePassword.Margin = new System.Windows.Forms.Padding(2);
            _textBoxCertificatePassword.Name = "_textBoxCertificatePassword";
            _textBoxCertificatePassword.Size = new System.Drawing.Size(356, 20);
            _textBoxCertificatePassword.TabIndex = 86;
            // 
            // OpcUaDevicePane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_panelTop);
            Controls.Add(_splitterMain);
            Controls.Add(_panelBottom);
            Name = "OpcUaDevicePane";
            Size = new System.Drawing.Size(591, 622);
            _panelTop.ResumeLayout(false);
            _tableLayoutPanelTop.ResumeLayout(false);
            _tableLayoutPanelTop.PerformLayout();
            _groupBoxAuthenticationSettings.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_fileBrowserButtonEditCertificate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonCertificate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxUserName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonUserAuthentication.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_radioButtonAnonymous.Properties).EndInit();
            _groupBoxSecuritySettings.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_comboBoxMessageSecurityMode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_comboBoxSecurityPolicy.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_enabledDisabledBoxState.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxName.Properties).EndInit();
            _groupBoxOpcUaServer.ResumeLayout(false);
            _tableLayoutPanelOpcUaServer.ResumeLayout(false);
            _tableLayoutPanelOpcUaServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_textBoxOpcUaServerUrl.Properties).EndInit();
            _panelBottom.ResumeLayout(false);
            _tableLayoutPanelBottom.ResumeLayout(false);
            _tableLayoutPanelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_memoBoxDescription.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_textBoxCertificatePassword.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Nevron.UI.WinForm.Controls.NButton _buttonBrowse;
        System.Windows.Forms.Label _labelOpcUaServerUrl;
        Nevron.UI.WinForm.Controls.NUIPanel _panelTop;
        Controls.TextBox.LantariaTextBox _textBoxName;
        Controls.ComboBox.LantariaEnabledDisabledBox _enabledDisabledBoxState;
        System.Windows.Forms.Label _labelState;
        System.Windows.Forms.Label _labelName;
        System.Windows.Forms.Label _labelProcessingBlocks;
        Controls.RadioButton.LantariaRadioButton _radioButtonUserAuthentication;
        Controls.RadioButton.LantariaRadioButton _radioButtonAnonymous;
        Nevron.UI.WinForm.Controls.NTreeList _treeListProcessingBlocks;
        Controls.TextBox.LantariaTextBox _textBoxUserName;
        System.Windows.Forms.Label _labelUserName;
        Controls.TextBox.LantariaTextBox _textBoxPassword;
        System.Windows.Forms.Label _labelPassword;
        Nevron.UI.WinForm.Controls.NSplitter _splitterMain;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelTop;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOpcUaServer;
        private Controls.TextBox.LantariaTextBox _textBoxOpcUaServerUrl;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxOpcUaServer;
        private Nevron.UI.WinForm.Controls.NUIPanel _panelBottom;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelBottom;
        private System.Windows.Forms.Label _labelDescription;
        private Controls.TextBox.LantariaMemoBox _memoBoxDescription;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxSecuritySettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LantariaComboBox _comboBoxMessageSecurityMode;
        private System.Windows.Forms.Label _labelMessageSecurityMode;
        private LantariaComboBox _comboBoxSecurityPolicy;
        private System.Windows.Forms.Label _labelSecurityPolicy;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxAuthenticationSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label _labelCertificatePassword;
        private System.Windows.Forms.Label _labelCertificateFile;
        private Controls.RadioButton.LantariaRadioButton _radioButtonCertificate;
        private Controls.FileBrowserButtonEdit _fileBrowserButtonEditCertificate;
        private DevExpress.XtraEditors.LabelControl _labelControlCertificateInfo;
        private Controls.TextBox.LantariaTextBox _textBoxCertificatePassword;
    }
}
