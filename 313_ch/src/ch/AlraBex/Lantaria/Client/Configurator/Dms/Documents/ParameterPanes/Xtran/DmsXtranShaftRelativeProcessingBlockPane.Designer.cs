namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    partial class DmsXtranShaftRelativeProcessingBlockPane
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_tlpRightLayout = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlReferenceSpeed = new DevExpress.XtraEditors.LabelControl();
            m_lantariaSelectionTreeListBoxSpeedReference = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            m_lblState = new DevExpress.XtraEditors.LabelControl();
            m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            m_tlpLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            m_cbxInputChannel = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_lblInputChannel = new DevExpress.XtraEditors.LabelControl();
            m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            m_lblName = new DevExpress.XtraEditors.LabelControl();
            m_tabctrlPaths = new DevExpress.XtraTab.XtraTabControl();
            m_tabpageMainPath = new DevExpress.XtraTab.XtraTabPage();
            m_tlpMainPathLayout = new System.Windows.Forms.TableLayoutPanel();
            m_bandFilteringSetupMainPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranBandFilteringSetup();
            m_tabpageSecondaryPath = new DevExpress.XtraTab.XtraTabPage();
            m_tlbSecondaryPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_grpSecondaryPathLowPassFilterFrequency = new DevExpress.XtraEditors.GroupControl();
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout = new System.Windows.Forms.TableLayoutPanel();
            m_cbxSecondaryPathLowPassFilterFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_lblSecondaryPathLowPassFilterFrequency = new DevExpress.XtraEditors.LabelControl();
            m_grpSecondaryPathState = new DevExpress.XtraEditors.GroupControl();
            m_tblSecondaryPathStateMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_tblSecondaryPathStateLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            m_edbSecondaryPathState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            m_lblSecondaryPathState = new DevExpress.XtraEditors.LabelControl();
            m_waveformDataEntitySetupSecondaryPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsWaveformDataEntitySetup();
            m_spectrumDataEntitySetupSecondaryPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranSpectrumDataEntitySetup();
            m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpMainLayout.SuspendLayout();
            m_tlpRightLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaSelectionTreeListBoxSpeedReference.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).BeginInit();
            m_tlpLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxInputChannel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).BeginInit();
            m_tabctrlPaths.SuspendLayout();
            m_tabpageMainPath.SuspendLayout();
            m_tlpMainPathLayout.SuspendLayout();
            m_tabpageSecondaryPath.SuspendLayout();
            m_tlbSecondaryPathMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_grpSecondaryPathLowPassFilterFrequency).BeginInit();
            m_grpSecondaryPathLowPassFilterFrequency.SuspendLayout();
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.SuspendLayout();
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxSecondaryPathLowPassFilterFrequency.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_grpSecondaryPathState).BeginInit();
            m_grpSecondaryPathState.SuspendLayout();
            m_tblSecondaryPathStateMainLayout.SuspendLayout();
            m_tblSecondaryPathStateLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_edbSecondaryPathState.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_tlpDescription.Location = new System.Drawing.Point(10, 502);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Size = new System.Drawing.Size(578, 100);
            m_tlpDescription.TabIndex = 17;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(3, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(572, 18);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.Location = new System.Drawing.Point(2, 27);
            m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(573, 72);
            m_txtDescription.TabIndex = 1;
            m_txtDescription.UseOptimizedRendering = true;
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitterDescription.Location = new System.Drawing.Point(10, 497);
            m_splitterDescription.MinExtra = 482;
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(578, 5);
            m_splitterDescription.TabIndex = 18;
            m_splitterDescription.TabStop = false;
            // 
            // m_tlpMainLayout
            // 
            m_tlpMainLayout.ColumnCount = 3;
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMainLayout.Controls.Add(m_tlpRightLayout, 2, 0);
            m_tlpMainLayout.Controls.Add(m_tlpLeftLayout, 0, 0);
            m_tlpMainLayout.Controls.Add(m_tabctrlPaths, 0, 2);
            m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainLayout.Location = new System.Drawing.Point(10, 10);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 3;
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.Size = new System.Drawing.Size(578, 487);
            m_tlpMainLayout.TabIndex = 19;
            // 
            // m_tlpRightLayout
            // 
            m_tlpRightLayout.AutoSize = true;
            m_tlpRightLayout.ColumnCount = 2;
            m_tlpRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRightLayout.Controls.Add(m_labelControlReferenceSpeed, 0, 1);
            m_tlpRightLayout.Controls.Add(m_lantariaSelectionTreeListBoxSpeedReference, 1, 1);
            m_tlpRightLayout.Controls.Add(m_lblState, 0, 0);
            m_tlpRightLayout.Controls.Add(m_edbState, 1, 0);
            m_tlpRightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRightLayout.Location = new System.Drawing.Point(299, 0);
            m_tlpRightLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRightLayout.Name = "m_tlpRightLayout";
            m_tlpRightLayout.RowCount = 2;
            m_tlpRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpRightLayout.Size = new System.Drawing.Size(279, 48);
            m_tlpRightLayout.TabIndex = 1;
            // 
            // m_labelControlReferenceSpeed
            // 
            m_labelControlReferenceSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlReferenceSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_labelControlReferenceSpeed.Location = new System.Drawing.Point(3, 29);
            m_labelControlReferenceSpeed.Name = "m_labelControlReferenceSpeed";
            m_labelControlReferenceSpeed.Size = new System.Drawing.Size(87, 13);
            m_labelControlReferenceSpeed.TabIndex = 43;
            m_labelControlReferenceSpeed.Text = "Reference speed:";
            // 
            // m_lantariaSelectionTreeListBoxSpeedReference
            // 
            m_lantariaSelectionTreeListBoxSpeedReference.BindingPropertyName = null;
            m_lantariaSelectionTreeListBoxSpeedReference.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lantariaSelectionTreeListBoxSpeedReference.EditValue = "";
            m_lantariaSelectionTreeListBoxSpeedReference.Location = new System.Drawing.Point(96, 27);
            m_lantariaSelectionTreeListBoxSpeedReference.Name = "m_lantariaSelectionTreeListBoxSpeedReference";
            m_lantariaSelectionTreeListBoxSpeedReference.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) });
            m_lantariaSelectionTreeListBoxSpeedReference.Size = new System.Drawing.Size(180, 20);
            m_lantariaSelectionTreeListBoxSpeedReference.TabIndex = 42;
            // 
            // m_lblState
            // 
            m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_lblState.Location = new System.Drawing.Point(3, 5);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(30, 13);
            m_lblState.TabIndex = 0;
            m_lblState.Text = "State:";
            // 
            // m_edbState
            // 
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(95, 3);
            m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_edbState.SelectedValue = null;
            m_edbState.Size = new System.Drawing.Size(181, 20);
            m_edbState.TabIndex = 3;
            // 
            // m_tlpLeftLayout
            // 
            m_tlpLeftLayout.AutoSize = true;
            m_tlpLeftLayout.ColumnCount = 2;
            m_tlpLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeftLayout.Controls.Add(m_cbxInputChannel, 1, 1);
            m_tlpLeftLayout.Controls.Add(m_lblInputChannel, 0, 1);
            m_tlpLeftLayout.Controls.Add(m_txtName, 1, 0);
            m_tlpLeftLayout.Controls.Add(m_lblName, 0, 0);
            m_tlpLeftLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeftLayout.Location = new System.Drawing.Point(0, 0);
            m_tlpLeftLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeftLayout.Name = "m_tlpLeftLayout";
            m_tlpLeftLayout.RowCount = 2;
            m_tlpLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpLeftLayout.Size = new System.Drawing.Size(279, 48);
            m_tlpLeftLayout.TabIndex = 0;
            // 
            // m_cbxInputChannel
            // 
            m_cbxInputChannel.BindingPropertyName = null;
            m_cbxInputChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxInputChannel.Location = new System.Drawing.Point(80, 27);
            m_cbxInputChannel.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxInputChannel.Name = "m_cbxInputChannel";
            m_cbxInputChannel.Properties.AutoComplete = false;
            m_cbxInputChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxInputChannel.SelectedValue = null;
            m_cbxInputChannel.Size = new System.Drawing.Size(196, 20);
            m_cbxInputChannel.TabIndex = 34;
            // 
            // m_lblInputChannel
            // 
            m_lblInputChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblInputChannel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_lblInputChannel.Location = new System.Drawing.Point(3, 29);
            m_lblInputChannel.Name = "m_lblInputChannel";
            m_lblInputChannel.Size = new System.Drawing.Size(72, 13);
            m_lblInputChannel.TabIndex = 4;
            m_lblInputChannel.Text = "Input Channel:";
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.Location = new System.Drawing.Point(80, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new System.Drawing.Size(196, 20);
            m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_lblName.Location = new System.Drawing.Point(3, 5);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(31, 13);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            // 
            // m_tabctrlPaths
            // 
            m_tlpMainLayout.SetColumnSpan(m_tabctrlPaths, 3);
            m_tabctrlPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tabctrlPaths.Location = new System.Drawing.Point(3, 71);
            m_tabctrlPaths.Name = "m_tabctrlPaths";
            m_tabctrlPaths.SelectedTabPage = m_tabpageMainPath;
            m_tabctrlPaths.Size = new System.Drawing.Size(572, 413);
            m_tabctrlPaths.TabIndex = 2;
            m_tabctrlPaths.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { m_tabpageMainPath, m_tabpageSecondaryPath });
            // 
            // m_tabpageMainPath
            // 
            m_tabpageMainPath.Controls.Add(m_tlpMainPathLayout);
            m_tabpageMainPath.Name = "m_tabpageMainPath";
            m_tabpageMainPath.Padding = new System.Windows.Forms.Padding(10);
            m_tabpageMainPath.Size = new System.Drawing.Size(566, 385);
            m_tabpageMainPath.Text = "Main Path";
            // 
            // m_tlpMainPathLayout
            // 
            m_tlpMainPathLayout.ColumnCount = 1;
            m_tlpMainPathLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainPathLayout.Controls.Add(m_bandFilteringSetupMainPath, 0, 0);
            m_tlpMainPathLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainPathLayout.Location = new System.Drawing.Point(10, 10);
            m_tlpMainPathLayout.Name = "m_tlpMainPathLayout";
            m_tlpMainPathLayout.RowCount = 2;
            m_tlpMainPathLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainPathLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainPathLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainPathLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainPathLayout.Size = new System.Drawing.Size(546, 365);
            m_tlpMainPathLayout.TabIndex = 1;
            // 
            // m_bandFilteringSetupMainPath
            // 
            m_bandFilteringSetupMainPath.Dock = System.Windows.Forms.DockStyle.Fill;
            m_bandFilteringSetupMainPath.FieldsEnabled = true;
            m_bandFilteringSetupMainPath.Location = new System.Drawing.Point(0, 0);
            m_bandFilteringSetupMainPath.Margin = new System.Windows.Forms.Padding(0);
            m_bandFilteringSetupMainPath.Name = "m_bandFilteringSetupMainPath";
            m_bandFilteringSetupMainPath.Size = new System.Drawing.Size(546, 124);
            m_bandFilteringSetupMainPath.TabIndex = 2;
            // 
            // m_tabpageSecondaryPath
            // 
            m_tabpageSecondaryPath.Controls.Add(m_tlbSecondaryPathMainLayout);
            m_tabpageSecondaryPath.MinimumSize = new System.Drawing.Size(0, 363);
            m_tabpageSecondaryPath.Name = "m_tabpageSecondaryPath";
            m_tabpageSecondaryPath.Padding = new System.Windows.Forms.Padding(10);
            m_tabpageSecondaryPath.Size = new System.Drawing.Size(566, 385);
            m_tabpageSecondaryPath.Text = "Secondary Path";
            // 
            // m_tlbSecondaryPathMainLayout
            // 
            m_tlbSecondaryPathMainLayout.ColumnCount = 1;
            m_tlbSecondaryPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlbSecondaryPathMainLayout.Controls.Add(m_grpSecondaryPathLowPassFilterFrequency, 0, 2);
            m_tlbSecondaryPathMainLayout.Controls.Add(m_grpSecondaryPathState, 0, 0);
            m_tlbSecondaryPathMainLayout.Controls.Add(m_waveformDataEntitySetupSecondaryPath, 0, 5);
            m_tlbSecondaryPathMainLayout.Controls.Add(m_spectrumDataEntitySetupSecondaryPath, 0, 7);
            m_tlbSecondaryPathMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlbSecondaryPathMainLayout.Location = new System.Drawing.Point(10, 10);
            m_tlbSecondaryPathMainLayout.Name = "m_tlbSecondaryPathMainLayout";
            m_tlbSecondaryPathMainLayout.RowCount = 9;
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlbSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlbSecondaryPathMainLayout.Size = new System.Drawing.Size(546, 365);
            m_tlbSecondaryPathMainLayout.TabIndex = 5;
            // 
            // m_grpSecondaryPathLowPassFilterFrequency
            // 
            m_grpSecondaryPathLowPassFilterFrequency.Controls.Add(m_tlpSecondaryPathLowPassFilterFrequencyMainLayout);
            m_grpSecondaryPathLowPassFilterFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(3, 77);
            m_grpSecondaryPathLowPassFilterFrequency.Name = "m_grpSecondaryPathLowPassFilterFrequency";
            m_grpSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(540, 48);
            m_grpSecondaryPathLowPassFilterFrequency.TabIndex = 37;
            m_grpSecondaryPathLowPassFilterFrequency.Text = "Low-pass filter";
            // 
            // m_tlpSecondaryPathLowPassFilterFrequencyMainLayout
            // 
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnCount = 3;
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.Controls.Add(m_tlpSecondaryPathLowPassFilterFrequencyRightLayout, 0, 0);
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.Location = new System.Drawing.Point(2, 21);
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.Name = "m_tlpSecondaryPathLowPassFilterFrequencyMainLayout";
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowCount = 2;
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.Size = new System.Drawing.Size(536, 25);
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.TabIndex = 1;
            // 
            // m_tlpSecondaryPathLowPassFilterFrequencyRightLayout
            // 
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnCount = 2;
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(m_cbxSecondaryPathLowPassFilterFrequency, 1, 0);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(m_lblSecondaryPathLowPassFilterFrequency, 0, 0);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Location = new System.Drawing.Point(0, 0);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Name = "m_tlpSecondaryPathLowPassFilterFrequencyRightLayout";
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowCount = 2;
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Size = new System.Drawing.Size(258, 24);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.TabIndex = 39;
            // 
            // m_cbxSecondaryPathLowPassFilterFrequency
            // 
            m_cbxSecondaryPathLowPassFilterFrequency.BindingPropertyName = null;
            m_cbxSecondaryPathLowPassFilterFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(62, 3);
            m_cbxSecondaryPathLowPassFilterFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxSecondaryPathLowPassFilterFrequency.Name = "m_cbxSecondaryPathLowPassFilterFrequency";
            m_cbxSecondaryPathLowPassFilterFrequency.Properties.AutoComplete = false;
            m_cbxSecondaryPathLowPassFilterFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxSecondaryPathLowPassFilterFrequency.SelectedValue = null;
            m_cbxSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(193, 20);
            m_cbxSecondaryPathLowPassFilterFrequency.TabIndex = 35;
            // 
            // m_lblSecondaryPathLowPassFilterFrequency
            // 
            m_lblSecondaryPathLowPassFilterFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblSecondaryPathLowPassFilterFrequency.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_lblSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(3, 5);
            m_lblSecondaryPathLowPassFilterFrequency.Name = "m_lblSecondaryPathLowPassFilterFrequency";
            m_lblSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(54, 13);
            m_lblSecondaryPathLowPassFilterFrequency.TabIndex = 15;
            m_lblSecondaryPathLowPassFilterFrequency.Text = "Frequency:";
            // 
            // m_grpSecondaryPathState
            // 
            m_grpSecondaryPathState.Controls.Add(m_tblSecondaryPathStateMainLayout);
            m_grpSecondaryPathState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpSecondaryPathState.Location = new System.Drawing.Point(3, 3);
            m_grpSecondaryPathState.Name = "m_grpSecondaryPathState";
            m_grpSecondaryPathState.Size = new System.Drawing.Size(540, 48);
            m_grpSecondaryPathState.TabIndex = 36;
            m_grpSecondaryPathState.Text = "State";
            // 
            // m_tblSecondaryPathStateMainLayout
            // 
            m_tblSecondaryPathStateMainLayout.ColumnCount = 3;
            m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tblSecondaryPathStateMainLayout.Controls.Add(m_tblSecondaryPathStateLeftLayout, 0, 0);
            m_tblSecondaryPathStateMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tblSecondaryPathStateMainLayout.Location = new System.Drawing.Point(2, 21);
            m_tblSecondaryPathStateMainLayout.Name = "m_tblSecondaryPathStateMainLayout";
            m_tblSecondaryPathStateMainLayout.RowCount = 2;
            m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tblSecondaryPathStateMainLayout.Size = new System.Drawing.Size(536, 25);
            m_tblSecondaryPathStateMainLayout.TabIndex = 1;
            // 
            // m_tblSecondaryPathStateLeftLayout
            // 
            m_tblSecondaryPathStateLeftLayout.ColumnCount = 2;
            m_tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblSecondaryPathStateLeftLayout.Controls.Add(m_edbSecondaryPathState, 1, 0);
            m_tblSecondaryPathStateLeftLayout.Controls.Add(m_lblSecondaryPathState, 0, 0);
            m_tblSecondaryPathStateLeftLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tblSecondaryPathStateLeftLayout.Location = new System.Drawing.Point(0, 0);
            m_tblSecondaryPathStateLeftLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tblSecondaryPathStateLeftLayout.Name = "m_tblSecondaryPathStateLeftLayout";
            m_tblSecondaryPathStateLeftLayout.RowCount = 2;
            m_tblSecondaryPathStateLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tblSecondaryPathStateLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblSecondaryPathStateLeftLayout.Size = new System.Drawing.Size(258, 24);
            m_tblSecondaryPathStateLeftLayout.TabIndex = 39;
            // 
            // m_edbSecondaryPathState
            // 
            m_edbSecondaryPathState.BindingPropertyName = null;
            m_edbSecondaryPathState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbSecondaryPathState.EditValue = false;
            m_edbSecondaryPathState.Location = new System.Drawing.Point(38, 3);
            m_edbSecondaryPathState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbSecondaryPathState.Name = "m_edbSecondaryPathState";
            m_edbSecondaryPathState.Properties.AutoComplete = false;
            m_edbSecondaryPathState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_edbSecondaryPathState.SelectedValue = false;
            m_edbSecondaryPathState.Size = new System.Drawing.Size(217, 20);
            m_edbSecondaryPathState.TabIndex = 19;
            // 
            // m_lblSecondaryPathState
            // 
            m_lblSecondaryPathState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblSecondaryPathState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_lblSecondaryPathState.Location = new System.Drawing.Point(3, 5);
            m_lblSecondaryPathState.Name = "m_lblSecondaryPathState";
            m_lblSecondaryPathState.Size = new System.Drawing.Size(30, 13);
            m_lblSecondaryPathState.TabIndex = 15;
            m_lblSecondaryPathState.Text = "State:";
            // 
            // m_waveformDataEntitySetupSecondaryPath
            // 
            m_waveformDataEntitySetupSecondaryPath.Dock = System.Windows.Forms.DockStyle.Fill;
            m_waveformDataEntitySetupSecondaryPath.Location = new System.Drawing.Point(0, 148);
            m_waveformDataEntitySetupSecondaryPath.Margin = new System.Windows.Forms.Padding(0);
            m_waveformDataEntitySetupSecondaryPath.Name = "m_waveformDataEntitySetupSecondaryPath";
            m_waveformDataEntitySetupSecondaryPath.Size = new System.Drawing.Size(546, 75);
            m_waveformDataEntitySetupSecondaryPath.TabIndex = 34;
            // 
            // m_spectrumDataEntitySetupSecondaryPath
            // 
            m_spectrumDataEntitySetupSecondaryPath.Dock = System.Windows.Forms.DockStyle.Fill;
            m_spectrumDataEntitySetupSecondaryPath.Location = new System.Drawing.Point(0, 243);
            m_spectrumDataEntitySetupSecondaryPath.Margin = new System.Windows.Forms.Padding(0);
            m_spectrumDataEntitySetupSecondaryPath.Name = "m_spectrumDataEntitySetupSecondaryPath";
            m_spectrumDataEntitySetupSecondaryPath.Size = new System.Drawing.Size(546, 99);
            m_spectrumDataEntitySetupSecondaryPath.TabIndex = 35;
            // 
            // DmsXtranShaftRelativeProcessingBlockPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpDescription);
            MinimumSize = new System.Drawing.Size(0, 612);
            Name = "DmsXtranShaftRelativeProcessingBlockPane";
            Padding = new System.Windows.Forms.Padding(10);
            Size = new System.Drawing.Size(598, 612);
            m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpMainLayout.ResumeLayout(false);
            m_tlpMainLayout.PerformLayout();
            m_tlpRightLayout.ResumeLayout(false);
            m_tlpRightLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_lantariaSelectionTreeListBoxSpeedReference.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).EndInit();
            m_tlpLeftLayout.ResumeLayout(false);
            m_tlpLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxInputChannel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).EndInit();
            m_tabctrlPaths.ResumeLayout(false);
            m_tabpageMainPath.ResumeLayout(false);
            m_tlpMainPathLayout.ResumeLayout(false);
            m_tabpageSecondaryPath.ResumeLayout(false);
            m_tlbSecondaryPathMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_grpSecondaryPathLowPassFilterFrequency).EndInit();
            m_grpSecondaryPathLowPassFilterFrequency.ResumeLayout(false);
            m_tlpSecondaryPathLowPassFilterFrequencyMainLayout.ResumeLayout(false);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ResumeLayout(false);
            m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxSecondaryPathLowPassFilterFrequency.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_grpSecondaryPathState).EndInit();
            m_grpSecondaryPathState.ResumeLayout(false);
            m_tblSecondaryPathStateMainLayout.ResumeLayout(false);
            m_tblSecondaryPathStateLeftLayout.ResumeLayout(false);
            m_tblSecondaryPathStateLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_edbSecondaryPathState.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tlpRightLayout;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeftLayout;
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxInputChannel;
        private DevExpress.XtraEditors.LabelControl m_lblInputChannel;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraTab.XtraTabControl m_tabctrlPaths;
        private DevExpress.XtraTab.XtraTabPage m_tabpageMainPath;
        private DevExpress.XtraTab.XtraTabPage m_tabpageSecondaryPath;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainPathLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranBandFilteringSetup m_bandFilteringSetupMainPath;
        private System.Windows.Forms.TableLayoutPanel m_tlbSecondaryPathMainLayout;
        private DevExpress.XtraEditors.GroupControl m_grpSecondaryPathLowPassFilterFrequency;
        private System.Windows.Forms.TableLayoutPanel m_tlpSecondaryPathLowPassFilterFrequencyMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tlpSecondaryPathLowPassFilterFrequencyRightLayout;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathLowPassFilterFrequency;
        private DevExpress.XtraEditors.GroupControl m_grpSecondaryPathState;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathStateMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathStateLeftLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbSecondaryPathState;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathState;
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsWaveformDataEntitySetup m_waveformDataEntitySetupSecondaryPath;
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranSpectrumDataEntitySetup m_spectrumDataEntitySetupSecondaryPath;
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxSecondaryPathLowPassFilterFrequency;
        private DevExpress.XtraEditors.LabelControl m_labelControlReferenceSpeed;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxSpeedReference;
    }
}
