namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    partial class ShaftPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NTabControl m_tcPropertySets;
        private Nevron.UI.WinForm.Controls.NTabPage m_tabGlobal;
        private System.Windows.Forms.TableLayoutPanel m_tblGlobal;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_length;
        private System.Windows.Forms.Label m_lblOrientation;
        private System.Windows.Forms.Label m_lblRefDirection;
        private System.Windows.Forms.Label m_lblNominalSpeed;
        private System.Windows.Forms.Label m_lblViewDirection;
        private System.Windows.Forms.Label m_lblLength;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtNominalSpeed;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.Label m_lblType;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxViewDirection;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtReferenceDirection;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxOrientation;
        private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList m_lstAttachedPoints;
        private System.Windows.Forms.Label m_lblAttachedPoints;
        private System.Windows.Forms.GroupBox m_groupBox;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRotation;
        private System.Windows.Forms.Label m_labelSenseOfRotation;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxSenseOfRotation;
        private System.Windows.Forms.Label m_labelExternalInput;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelReversibleDirections;
        private System.Windows.Forms.Label m_labelOtherwise;
        private System.Windows.Forms.Label m_labelInverseReversibleRotation;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_lantariaComboBoxReversibleRotation;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_lantariaComboBoxBase;
        private Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxExternalInput;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelRotationDirectionMode;
        private ch.AlraBex.Lantaria.Controls.LantariaRadioButton m_lantariaRadioButtonFixed;
        private ch.AlraBex.Lantaria.Controls.LantariaRadioButton m_lantariaRadioButtonReversible;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShaftPane));
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tcPropertySets = new Nevron.UI.WinForm.Controls.NTabControl();
            this.m_tabGlobal = new Nevron.UI.WinForm.Controls.NTabPage();
            this.m_tblGlobal = new System.Windows.Forms.TableLayoutPanel();
            this.m_lstAttachedPoints = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList();
            this.m_lblAttachedPoints = new System.Windows.Forms.Label();
            this.m_cbxOrientation = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_txtReferenceDirection = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_cbxViewDirection = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_txtNominalSpeed = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_length = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblOrientation = new System.Windows.Forms.Label();
            this.m_lblRefDirection = new System.Windows.Forms.Label();
            this.m_lblNominalSpeed = new System.Windows.Forms.Label();
            this.m_lblViewDirection = new System.Windows.Forms.Label();
            this.m_lblLength = new System.Windows.Forms.Label();
            this.m_groupBox = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelRotation = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutPanelRotationDirectionMode = new System.Windows.Forms.FlowLayoutPanel();
            this.m_lantariaRadioButtonFixed = new ch.AlraBex.Lantaria.Controls.LantariaRadioButton();
            this.m_lantariaRadioButtonReversible = new ch.AlraBex.Lantaria.Controls.LantariaRadioButton();
            this.m_labelSenseOfRotation = new System.Windows.Forms.Label();
            this.m_cbxSenseOfRotation = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_labelExternalInput = new System.Windows.Forms.Label();
            this.m_tableLayoutPanelReversibleDirections = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelOtherwise = new System.Windows.Forms.Label();
            this.m_labelInverseReversibleRotation = new System.Windows.Forms.Label();
            this.m_lantariaComboBoxReversibleRotation = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lantariaComboBoxBase = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lantariaSelectionTreeListBoxExternalInput = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
            this.nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.nuiPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_tcPropertySets.SuspendLayout();
            this.m_tabGlobal.SuspendLayout();
            this.m_tblGlobal.SuspendLayout();
            this.m_groupBox.SuspendLayout();
            this.m_tableLayoutPanelRotation.SuspendLayout();
            this.m_flowLayoutPanelRotationDirectionMode.SuspendLayout();
            this.m_tableLayoutPanelReversibleDirections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxExternalInput.Properties)).BeginInit();
            this.nuiPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Etched;
            this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_tcPropertySets, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_tcPropertySets
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tcPropertySets, 5);
            this.m_tcPropertySets.Controls.Add(this.m_tabGlobal);
            resources.ApplyResources(this.m_tcPropertySets, "m_tcPropertySets");
            this.m_tcPropertySets.ImageList = this.m_imageList;
            this.m_tcPropertySets.Name = "m_tcPropertySets";
            this.m_tcPropertySets.Selectable = true;
            this.m_tcPropertySets.SelectedIndex = 0;
            this.m_tcPropertySets.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.None;
            // 
            // m_tabGlobal
            // 
            this.m_tabGlobal.Controls.Add(this.m_tblGlobal);
            resources.ApplyResources(this.m_tabGlobal, "m_tabGlobal");
            this.m_tabGlobal.Name = "m_tabGlobal";
            // 
            // m_tblGlobal
            // 
            resources.ApplyResources(this.m_tblGlobal, "m_tblGlobal");
            this.m_tblGlobal.Controls.Add(this.m_lstAttachedPoints, 0, 6);
            this.m_tblGlobal.Controls.Add(this.m_lblAttachedPoints, 0, 5);
            this.m_tblGlobal.Controls.Add(this.m_cbxOrientation, 1, 0);
            this.m_tblGlobal.Controls.Add(this.m_txtReferenceDirection, 1, 1);
            this.m_tblGlobal.Controls.Add(this.m_cbxViewDirection, 4, 0);
            this.m_tblGlobal.Controls.Add(this.m_txtNominalSpeed, 1, 2);
            this.m_tblGlobal.Controls.Add(this.m_length, 4, 2);
            this.m_tblGlobal.Controls.Add(this.m_lblOrientation, 0, 0);
            this.m_tblGlobal.Controls.Add(this.m_lblRefDirection, 0, 1);
            this.m_tblGlobal.Controls.Add(this.m_lblNominalSpeed, 0, 2);
            this.m_tblGlobal.Controls.Add(this.m_lblViewDirection, 3, 0);
            this.m_tblGlobal.Controls.Add(this.m_lblLength, 3, 2);
            this.m_tblGlobal.Controls.Add(this.m_groupBox, 0, 4);
            this.m_tblGlobal.Name = "m_tblGlobal";
            // 
            // m_lstAttachedPoints
            // 
            this.m_tblGlobal.SetColumnSpan(this.m_lstAttachedPoints, 5);
            resources.ApplyResources(this.m_lstAttachedPoints, "m_lstAttachedPoints");
            this.m_lstAttachedPoints.Name = "m_lstAttachedPoints";
            // 
            // m_lblAttachedPoints
            // 
            resources.ApplyResources(this.m_lblAttachedPoints, "m_lblAttachedPoints");
            this.m_lblAttachedPoints.Name = "m_lblAttachedPoints";
            // 
            // m_cbxOrientation
            // 
            resources.ApplyResources(this.m_cbxOrientation, "m_cbxOrientation");
            this.m_cbxOrientation.DropDownWidth = 0;
            this.m_cbxOrientation.Editable = false;
            this.m_cbxOrientation.FieldReadOnly = false;
            this.m_cbxOrientation.ImageList = null;
            this.m_cbxOrientation.Name = "m_cbxOrientation";
            this.m_cbxOrientation.SelectedIndex = -1;
            this.m_cbxOrientation.SelectedItem = null;
            this.m_cbxOrientation.SelectedValue = null;
            this.m_cbxOrientation.Sorted = false;
            this.m_cbxOrientation.UseAutoDropDownWidth = true;
            this.m_cbxOrientation.UseAutoFill = true;
            // 
            // m_txtReferenceDirection
            // 
            resources.ApplyResources(this.m_txtReferenceDirection, "m_txtReferenceDirection");
            this.m_txtReferenceDirection.FieldReadOnly = false;
            this.m_txtReferenceDirection.InformationMessage = "";
            this.m_txtReferenceDirection.IsForwardNavigation = false;
            this.m_txtReferenceDirection.Name = "m_txtReferenceDirection";
            this.m_txtReferenceDirection.NavigationName = null;
            this.m_txtReferenceDirection.ReadOnly = false;
            this.m_txtReferenceDirection.ShowNavigation = false;
            this.m_txtReferenceDirection.UseSystemPasswordChar = false;
            // 
            // m_cbxViewDirection
            // 
            resources.ApplyResources(this.m_cbxViewDirection, "m_cbxViewDirection");
            this.m_cbxViewDirection.DropDownWidth = 0;
            this.m_cbxViewDirection.Editable = false;
            this.m_cbxViewDirection.FieldReadOnly = false;
            this.m_cbxViewDirection.ImageList = null;
            this.m_cbxViewDirection.Name = "m_cbxViewDirection";
            this.m_cbxViewDirection.SelectedIndex = -1;
            this.m_cbxViewDirection.SelectedItem = null;
            this.m_cbxViewDirection.SelectedValue = null;
            this.m_cbxViewDirection.Sorted = false;
            this.m_cbxViewDirection.UseAutoDropDownWidth = true;
            this.m_cbxViewDirection.UseAutoFill = true;
            // 
            // m_txtNominalSpeed
            // 
            resources.ApplyResources(this.m_txtNominalSpeed, "m_txtNominalSpeed");
            this.m_txtNominalSpeed.FieldReadOnly = false;
            this.m_txtNominalSpeed.InformationMessage = "";
            this.m_txtNominalSpeed.IsForwardNavigation = true;
            this.m_txtNominalSpeed.Name = "m_txtNominalSpeed";
            this.m_txtNominalSpeed.NavigationName = null;
            this.m_txtNominalSpeed.ReadOnly = false;
            this.m_txtNominalSpeed.ShowNavigation = false;
            this.m_txtNominalSpeed.UseSystemPasswordChar = false;
            // 
            // m_length
            // 
            resources.ApplyResources(this.m_length, "m_length");
            this.m_length.Name = "m_length";
            this.m_length.PhysicalQuantity = null;
            this.m_length.ReadOnly = false;
            // 
            // m_lblOrientation
            // 
            resources.ApplyResources(this.m_lblOrientation, "m_lblOrientation");
            this.m_lblOrientation.Name = "m_lblOrientation";
            // 
            // m_lblRefDirection
            // 
            resources.ApplyResources(this.m_lblRefDirection, "m_lblRefDirection");
            this.m_lblRefDirection.Name = "m_lblRefDirection";
            // 
            // m_lblNominalSpeed
            // 
            resources.ApplyResources(this.m_lblNominalSpeed, "m_lblNominalSpeed");
            this.m_lblNominalSpeed.Name = "m_lblNominalSpeed";
            // 
            // m_lblViewDirection
            // 
            resources.ApplyResources(this.m_lblViewDirection, "m_lblViewDirection");
            this.m_lblViewDirection.Name = "m_lblViewDirection";
            // 
            // m_lblLength
            // 
            resources.ApplyResources(this.m_lblLength, "m_lblLength");
            this.m_lblLength.Name = "m_lblLength";
            // 
            // m_groupBox
            // 
            resources.ApplyResources(this.m_groupBox, "m_groupBox");
            this.m_tblGlobal.SetColumnSpan(this.m_groupBox, 5);
            this.m_groupBox.Controls.Add(this.m_tableLayoutPanelRotation);
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.TabStop = false;
            // 
            // m_tableLayoutPanelRotation
            // 
            resources.ApplyResources(this.m_tableLayoutPanelRotation, "m_tableLayoutPanelRotation");
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_flowLayoutPanelRotationDirectionMode, 1, 0);
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_labelSenseOfRotation, 0, 1);
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_cbxSenseOfRotation, 1, 1);
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_labelExternalInput, 0, 2);
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_tableLayoutPanelReversibleDirections, 1, 3);
            this.m_tableLayoutPanelRotation.Controls.Add(this.m_lantariaSelectionTreeListBoxExternalInput, 1, 2);
            this.m_tableLayoutPanelRotation.Name = "m_tableLayoutPanelRotation";
            // 
            // m_flowLayoutPanelRotationDirectionMode
            // 
            this.m_tableLayoutPanelRotation.SetColumnSpan(this.m_flowLayoutPanelRotationDirectionMode, 2);
            this.m_flowLayoutPanelRotationDirectionMode.Controls.Add(this.m_lantariaRadioButtonFixed);
            this.m_flowLayoutPanelRotationDirectionMode.Controls.Add(this.m_lantariaRadioButtonReversible);
            resources.ApplyResources(this.m_flowLayoutPanelRotationDirectionMode, "m_flowLayoutPanelRotationDirectionMode");
            this.m_flowLayoutPanelRotationDirectionMode.Name = "m_flowLayoutPanelRotationDirectionMode";
            // 
            // m_lantariaRadioButtonFixed
            // 
            resources.ApplyResources(this.m_lantariaRadioButtonFixed, "m_lantariaRadioButtonFixed");
            this.m_lantariaRadioButtonFixed.ButtonProperties.BorderOffset = 2;
            this.m_lantariaRadioButtonFixed.Checked = true;
            this.m_lantariaRadioButtonFixed.Name = "m_lantariaRadioButtonFixed";
            this.m_lantariaRadioButtonFixed.TabStop = true;
            this.m_lantariaRadioButtonFixed.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_lantariaRadioButtonReversible
            // 
            resources.ApplyResources(this.m_lantariaRadioButtonReversible, "m_lantariaRadioButtonReversible");
            this.m_lantariaRadioButtonReversible.ButtonProperties.BorderOffset = 2;
            this.m_lantariaRadioButtonReversible.Name = "m_lantariaRadioButtonReversible";
            this.m_lantariaRadioButtonReversible.TransparentBackground = true;
            this.m_lantariaRadioButtonReversible.UseVisualStyleBackColor = false;
            this.m_lantariaRadioButtonReversible.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_labelSenseOfRotation
            // 
            resources.ApplyResources(this.m_labelSenseOfRotation, "m_labelSenseOfRotation");
            this.m_labelSenseOfRotation.Name = "m_labelSenseOfRotation";
            // 
            // m_cbxSenseOfRotation
            // 
            resources.ApplyResources(this.m_cbxSenseOfRotation, "m_cbxSenseOfRotation");
            this.m_cbxSenseOfRotation.DropDownWidth = 0;
            this.m_cbxSenseOfRotation.Editable = false;
            this.m_cbxSenseOfRotation.FieldReadOnly = false;
            this.m_cbxSenseOfRotation.ImageList = null;
            this.m_cbxSenseOfRotation.Name = "m_cbxSenseOfRotation";
            this.m_cbxSenseOfRotation.SelectedIndex = -1;
            this.m_cbxSenseOfRotation.SelectedItem = null;
            this.m_cbxSenseOfRotation.SelectedValue = null;
            this.m_cbxSenseOfRotation.Sorted = false;
            this.m_cbxSenseOfRotation.UseAutoDropDownWidth = true;
            this.m_cbxSenseOfRotation.UseAutoFill = false;
            // 
            // m_labelExternalInput
            // 
            resources.ApplyResources(this.m_labelExternalInput, "m_labelExternalInput");
            this.m_labelExternalInput.Name = "m_labelExternalInput";
            // 
            // m_tableLayoutPanelReversibleDirections
            // 
            resources.ApplyResources(this.m_tableLayoutPanelReversibleDirections, "m_tableLayoutPanelReversibleDirections");
            this.m_tableLayoutPanelRotation.SetColumnSpan(this.m_tableLayoutPanelReversibleDirections, 2);
            this.m_tableLayoutPanelReversibleDirections.Controls.Add(this.m_labelOtherwise, 0, 1);
            this.m_tableLayoutPanelReversibleDirections.Controls.Add(this.m_labelInverseReversibleRotation, 0, 1);
            this.m_tableLayoutPanelReversibleDirections.Controls.Add(this.m_lantariaComboBoxReversibleRotation, 1, 0);
            this.m_tableLayoutPanelReversibleDirections.Controls.Add(this.m_lantariaComboBoxBase, 0, 0);
            this.m_tableLayoutPanelReversibleDirections.Name = "m_tableLayoutPanelReversibleDirections";
            // 
            // m_labelOtherwise
            // 
            resources.ApplyResources(this.m_labelOtherwise, "m_labelOtherwise");
            this.m_labelOtherwise.Name = "m_labelOtherwise";
            // 
            // m_labelInverseReversibleRotation
            // 
            resources.ApplyResources(this.m_labelInverseReversibleRotation, "m_labelInverseReversibleRotation");
            this.m_labelInverseReversibleRotation.Name = "m_labelInverseReversibleRotation";
            // 
            // m_lantariaComboBoxReversibleRotation
            // 
            resources.ApplyResources(this.m_lantariaComboBoxReversibleRotation, "m_lantariaComboBoxReversibleRotation");
            this.m_lantariaComboBoxReversibleRotation.DropDownWidth = 0;
            this.m_lantariaComboBoxReversibleRotation.Editable = false;
            this.m_lantariaComboBoxReversibleRotation.FieldReadOnly = false;
            this.m_lantariaComboBoxReversibleRotation.ImageList = null;
            this.m_lantariaComboBoxReversibleRotation.Name = "m_lantariaComboBoxReversibleRotation";
            this.m_lantariaComboBoxReversibleRotation.SelectedIndex = -1;
            this.m_lantariaComboBoxReversibleRotation.SelectedItem = null;
            this.m_lantariaComboBoxReversibleRotation.SelectedValue = null;
            this.m_lantariaComboBoxReversibleRotation.Sorted = false;
            this.m_lantariaComboBoxReversibleRotation.UseAutoDropDownWidth = true;
            this.m_lantariaComboBoxReversibleRotation.UseAutoFill = false;
            this.m_lantariaComboBoxReversibleRotation.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnReversibleRotationDirectionChanged);
            // 
            // m_lantariaComboBoxBase
            // 
            resources.ApplyResources(this.m_lantariaComboBoxBase, "m_lantariaComboBoxBase");
            this.m_lantariaComboBoxBase.DropDownWidth = 0;
            this.m_lantariaComboBoxBase.Editable = false;
            this.m_lantariaComboBoxBase.FieldReadOnly = false;
            this.m_lantariaComboBoxBase.ImageList = null;
            this.m_lantariaComboBoxBase.Name = "m_lantariaComboBoxBase";
            this.m_lantariaComboBoxBase.SelectedIndex = -1;
            this.m_lantariaComboBoxBase.SelectedItem = null;
            this.m_lantariaComboBoxBase.SelectedValue = null;
            this.m_lantariaComboBoxBase.Sorted = false;
            this.m_lantariaComboBoxBase.UseAutoDropDownWidth = true;
            this.m_lantariaComboBoxBase.UseAutoFill = false;
            // 
            // m_lantariaSelectionTreeListBoxExternalInput
            // 
            this.m_lantariaSelectionTreeListBoxExternalInput.BindingPropertyName = null;
            this.m_tableLayoutPanelRotation.SetColumnSpan(this.m_lantariaSelectionTreeListBoxExternalInput, 2);
            resources.ApplyResources(this.m_lantariaSelectionTreeListBoxExternalInput, "m_lantariaSelectionTreeListBoxExternalInput");
            this.m_lantariaSelectionTreeListBoxExternalInput.Name = "m_lantariaSelectionTreeListBoxExternalInput";
            this.m_lantariaSelectionTreeListBoxExternalInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_lantariaSelectionTreeListBoxExternalInput.Click += new System.EventHandler(this.OnLantariaSelectionTreeListBoxExternalInputClick);
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            this.m_lblType.Name = "m_lblType";
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "Machine.bmp");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // nSplitter1
            // 
            resources.ApplyResources(this.nSplitter1, "nSplitter1");
            this.nSplitter1.Name = "nSplitter1";
            this.nSplitter1.TabStop = false;
            // 
            // nuiPanel2
            // 
            this.nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.Etched;
            this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
            this.nuiPanel2.Name = "nuiPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ((ch.AlraBex.Lantaria.Controls.RtfColor)(15));
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ((ch.AlraBex.Lantaria.Controls.RtfColor)(0));
            this.m_txtDescription.Value = "";
            // 
            // ShaftPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nuiPanel1);
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.nuiPanel2);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "ShaftPane";
            this.nuiPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_tcPropertySets.ResumeLayout(false);
            this.m_tabGlobal.ResumeLayout(false);
            this.m_tblGlobal.ResumeLayout(false);
            this.m_tblGlobal.PerformLayout();
            this.m_groupBox.ResumeLayout(false);
            this.m_groupBox.PerformLayout();
            this.m_tableLayoutPanelRotation.ResumeLayout(false);
            this.m_tableLayoutPanelRotation.PerformLayout();
            this.m_flowLayoutPanelRotationDirectionMode.ResumeLayout(false);
            this.m_flowLayoutPanelRotationDirectionMode.PerformLayout();
            this.m_tableLayoutPanelReversibleDirections.ResumeLayout(false);
            this.m_tableLayoutPanelReversibleDirections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxExternalInput.Properties)).EndInit();
            this.nuiPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
