#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#endregion


namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    public partial class ModbusStatesGroupPane
    {
        private IContainer components;
        private TableLayoutPanel m_tlpDescription;
        private LabelControl m_lblDescription;
        private Controls.TextBox.LantariaMemoBox _txtDescription;
        private SplitterControl m_splitterDescription;
        private TableLayoutPanel m_tlpRight;
        private Label _lblState;
        private Controls.ComboBox.LantariaEnabledDisabledBox _edbState;
        private TableLayoutPanel m_tlpLeft;
        private Label _lblName;
        private Controls.TextBox.LantariaTextBox _txtName;
        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel tableLayoutPanel2;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox lantariaNumericTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox lantariaNumericTextBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblFRequestDataInBlock;
        private System.Windows.Forms.Label _lblPollingRate;
        private Nevron.UI.WinForm.Controls.NTreeList _tblStateEntities;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _checkBoxRequestDataInBlock;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_timeSpanBoxPollingRate;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Nevron.UI.WinForm.Controls.NTreeListColumn stateColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this._txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this._checkBoxRequestDataInBlock = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this._lblFRequestDataInBlock = new System.Windows.Forms.Label();
            this._lblState = new System.Windows.Forms.Label();
            this._edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_timeSpanBoxPollingRate = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this._lblPollingRate = new System.Windows.Forms.Label();
            this._lblName = new System.Windows.Forms.Label();
            this._txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this._tblStateEntities = new Nevron.UI.WinForm.Controls.NTreeList();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lantariaNumericTextBox1 = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lantariaNumericTextBox2 = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).BeginInit();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxRequestDataInBlock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._edbState.Properties)).BeginInit();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this._txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(17, 653);
            this.m_tlpDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(699, 192);
            this.m_tlpDescription.TabIndex = 13;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(6, 5);
            this.m_lblDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(687, 37);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description";
            // 
            // _txtDescription
            // 
            this._txtDescription.BindingPropertyName = null;
            this._txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtDescription.EditValue = "";
            this._txtDescription.Location = new System.Drawing.Point(3, 52);
            this._txtDescription.Margin = new System.Windows.Forms.Padding(3, 5, 6, 2);
            this._txtDescription.Name = "_txtDescription";
            this._txtDescription.Size = new System.Drawing.Size(690, 138);
            this._txtDescription.TabIndex = 1;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(17, 638);
            this.m_splitterDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(699, 15);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this._checkBoxRequestDataInBlock, 1, 1);
            this.m_tlpRight.Controls.Add(this._lblFRequestDataInBlock, 0, 1);
            this.m_tlpRight.Controls.Add(this._lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this._edbState, 1, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(366, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 2;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tlpRight.Size = new System.Drawing.Size(333, 64);
            this.m_tlpRight.TabIndex = 26;
            // 
            // _checkBoxRequestDataInBlock
            // 
            this._checkBoxRequestDataInBlock.BindingPropertyName = "EditValue";
            this._checkBoxRequestDataInBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxRequestDataInBlock.Location = new System.Drawing.Point(185, 35);
            this._checkBoxRequestDataInBlock.Name = "_checkBoxRequestDataInBlock";
            this._checkBoxRequestDataInBlock.Properties.Caption = "";
            this._checkBoxRequestDataInBlock.Size = new System.Drawing.Size(145, 26);
            this._checkBoxRequestDataInBlock.TabIndex = 36;
            // 
            // _lblFRequestDataInBlock
            // 
            this._lblFRequestDataInBlock.AutoSize = true;
            this._lblFRequestDataInBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFRequestDataInBlock.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._lblFRequestDataInBlock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblFRequestDataInBlock.Location = new System.Drawing.Point(6, 32);
            this._lblFRequestDataInBlock.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._lblFRequestDataInBlock.Name = "_lblFRequestDataInBlock";
            this._lblFRequestDataInBlock.Size = new System.Drawing.Size(170, 32);
            this._lblFRequestDataInBlock.TabIndex = 23;
            this._lblFRequestDataInBlock.Text = "Request data in bulk mode: ";
            this._lblFRequestDataInBlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblState
            // 
            this._lblState.AutoSize = true;
            this._lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblState.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblState.Location = new System.Drawing.Point(6, 0);
            this._lblState.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._lblState.Name = "_lblState";
            this._lblState.Size = new System.Drawing.Size(170, 32);
            this._lblState.TabIndex = 21;
            this._lblState.Text = "State:";
            this._lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _edbState
            // 
            this._edbState.BindingPropertyName = null;
            this._edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._edbState.EditValue = false;
            this._edbState.Location = new System.Drawing.Point(185, 3);
            this._edbState.Name = "_edbState";
            this._edbState.Properties.AutoComplete = false;
            this._edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._edbState.Properties.DropDownRows = 2;
            this._edbState.SelectedValue = false;
            this._edbState.Size = new System.Drawing.Size(145, 26);
            this._edbState.TabIndex = 22;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.AutoSize = true;
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_timeSpanBoxPollingRate, 1, 1);
            this.m_tlpLeft.Controls.Add(this._lblPollingRate, 0, 1);
            this.m_tlpLeft.Controls.Add(this._lblName, 0, 0);
            this.m_tlpLeft.Controls.Add(this._txtName, 1, 0);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 2;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpLeft.Size = new System.Drawing.Size(333, 64);
            this.m_tlpLeft.TabIndex = 25;
            // 
            // m_timeSpanBoxPollingRate
            // 
            this.m_timeSpanBoxPollingRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeSpanBoxPollingRate.Location = new System.Drawing.Point(114, 35);
            this.m_timeSpanBoxPollingRate.Name = "m_timeSpanBoxPollingRate";
            this.m_timeSpanBoxPollingRate.Size = new System.Drawing.Size(216, 26);
            this.m_timeSpanBoxPollingRate.TabIndex = 36;
            this.m_timeSpanBoxPollingRate.TabStop = false;
            this.m_timeSpanBoxPollingRate.Value = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            // 
            // _lblPollingRate
            // 
            this._lblPollingRate.AutoSize = true;
            this._lblPollingRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblPollingRate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._lblPollingRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblPollingRate.Location = new System.Drawing.Point(6, 32);
            this._lblPollingRate.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._lblPollingRate.Name = "_lblPollingRate";
            this._lblPollingRate.Size = new System.Drawing.Size(99, 32);
            this._lblPollingRate.TabIndex = 9;
            this._lblPollingRate.Text = "Polling rate:";
            this._lblPollingRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblName.Location = new System.Drawing.Point(6, 0);
            this._lblName.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(99, 32);
            this._lblName.TabIndex = 0;
            this._lblName.Text = "Name:";
            this._lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtName
            // 
            this._txtName.BindingPropertyName = null;
            this._txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtName.Location = new System.Drawing.Point(114, 3);
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(216, 26);
            this._txtName.TabIndex = 4;
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this._tblStateEntities, 0, 2);
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(17, 20);
            this.m_tlpMain.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 3;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(699, 618);
            this.m_tlpMain.TabIndex = 15;
            // 
            // _tblStateEntities
            // 
            stateColumn.Header.Name = "";
            stateColumn.Header.Text = "State";
            stateColumn.Name = "State";
            this._tblStateEntities.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            stateColumn});
            this.m_tlpMain.SetColumnSpan(this._tblStateEntities, 3);
            this._tblStateEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tblStateEntities.Location = new System.Drawing.Point(4, 102);
            this._tblStateEntities.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._tblStateEntities.Name = "_tblStateEntities";
            this._tblStateEntities.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this._tblStateEntities.Size = new System.Drawing.Size(691, 511);
            this._tblStateEntities.TabIndex = 27;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lantariaNumericTextBox1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lantariaNumericTextBox1
            // 
            this.lantariaNumericTextBox1.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.lantariaNumericTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaNumericTextBox1.Enabled = true;
            this.lantariaNumericTextBox1.FieldReadOnly = false;
            this.lantariaNumericTextBox1.InformationMessage = "";
            this.lantariaNumericTextBox1.IsForwardNavigation = false;
            this.lantariaNumericTextBox1.Location = new System.Drawing.Point(2, 2);
            this.lantariaNumericTextBox1.Margin = new System.Windows.Forms.Padding(2);
            this.lantariaNumericTextBox1.Max = 65535D;
            this.lantariaNumericTextBox1.Min = 0D;
            this.lantariaNumericTextBox1.Name = "lantariaNumericTextBox1";
            this.lantariaNumericTextBox1.NavigationName = null;
            this.lantariaNumericTextBox1.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.lantariaNumericTextBox1.ReadOnly = false;
            this.lantariaNumericTextBox1.ShowNavigation = false;
            this.lantariaNumericTextBox1.Size = new System.Drawing.Size(117, 96);
            this.lantariaNumericTextBox1.TabIndex = 9;
            this.lantariaNumericTextBox1.UseDefaultLookAndFeel = false;
            this.lantariaNumericTextBox1.UseSystemPasswordChar = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 100);
            this.label1.TabIndex = 8;
            this.label1.Text = "Pollingrate";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lantariaNumericTextBox2, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // lantariaNumericTextBox2
            // 
            this.lantariaNumericTextBox2.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.lantariaNumericTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaNumericTextBox2.Enabled = true;
            this.lantariaNumericTextBox2.FieldReadOnly = false;
            this.lantariaNumericTextBox2.InformationMessage = "";
            this.lantariaNumericTextBox2.IsForwardNavigation = false;
            this.lantariaNumericTextBox2.Location = new System.Drawing.Point(2, 2);
            this.lantariaNumericTextBox2.Margin = new System.Windows.Forms.Padding(2);
            this.lantariaNumericTextBox2.Max = 65535D;
            this.lantariaNumericTextBox2.Min = 0D;
            this.lantariaNumericTextBox2.Name = "lantariaNumericTextBox2";
            this.lantariaNumericTextBox2.NavigationName = null;
            this.lantariaNumericTextBox2.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.lantariaNumericTextBox2.ReadOnly = false;
            this.lantariaNumericTextBox2.ShowNavigation = false;
            this.lantariaNumericTextBox2.Size = new System.Drawing.Size(117, 96);
            this.lantariaNumericTextBox2.TabIndex = 9;
            this.lantariaNumericTextBox2.UseDefaultLookAndFeel = false;
            this.lantariaNumericTextBox2.UseSystemPasswordChar = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 100);
            this.label2.TabIndex = 8;
            this.label2.Text = "Pollingrate";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModbusStatesGroupPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.MinimumSize = new System.Drawing.Size(733, 865);
            this.Name = "ModbusStatesGroupPane";
            this.Padding = new System.Windows.Forms.Padding(17, 20, 17, 20);
            this.Size = new System.Drawing.Size(733, 865);
            this.m_tlpDescription.ResumeLayout(false);
            this.m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).EndInit();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxRequestDataInBlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._edbState.Properties)).EndInit();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
