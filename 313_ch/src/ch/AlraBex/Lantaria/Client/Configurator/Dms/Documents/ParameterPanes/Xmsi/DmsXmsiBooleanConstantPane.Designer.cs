namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

/// <summary>
/// Description of <see cref="DmsXmsiBooleanConstantPane"/>.
/// </summary>
public partial class DmsXmsiBooleanConstantPane
{
	#region Component Designer Methods

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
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
		m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		m_tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
		m_labelControlValue = new DevExpress.XtraEditors.LabelControl();
		m_labelControlName = new DevExpress.XtraEditors.LabelControl();
		m_lantariaTextBoxName = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
		m_tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
		m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
		m_lantariaMemoBoxDescription = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
		m_splitterControlMain = new DevExpress.XtraEditors.SplitterControl();
		m_lantariaRadioButtonTrue = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		m_lantariaRadioButtonFalse = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		m_tableLayoutPanelMain.SuspendLayout();
		m_tableLayoutPanelLeft.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxName.Properties).BeginInit();
		m_tableLayoutPanelDescription.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_lantariaMemoBoxDescription.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_lantariaRadioButtonTrue.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_lantariaRadioButtonFalse.Properties).BeginInit();
		SuspendLayout();
		// 
		// m_tableLayoutPanelMain
		// 
		m_tableLayoutPanelMain.ColumnCount = 3;
		m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelLeft, 0, 0);
		m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
		m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
		m_tableLayoutPanelMain.RowCount = 1;
		m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
		m_tableLayoutPanelMain.Size = new System.Drawing.Size(578, 335);
		m_tableLayoutPanelMain.TabIndex = 2;
		// 
		// m_tableLayoutPanelLeft
		// 
		m_tableLayoutPanelLeft.ColumnCount = 2;
		m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tableLayoutPanelLeft.Controls.Add(m_lantariaRadioButtonFalse, 1, 2);
		m_tableLayoutPanelLeft.Controls.Add(m_lantariaRadioButtonTrue, 1, 1);
		m_tableLayoutPanelLeft.Controls.Add(m_labelControlValue, 0, 1);
		m_tableLayoutPanelLeft.Controls.Add(m_labelControlName, 0, 0);
		m_tableLayoutPanelLeft.Controls.Add(m_lantariaTextBoxName, 1, 0);
		m_tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Top;
		m_tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
		m_tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
		m_tableLayoutPanelLeft.Name = "m_tableLayoutPanelLeft";
		m_tableLayoutPanelLeft.RowCount = 2;
		m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
		m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
		m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
		m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tableLayoutPanelLeft.Size = new System.Drawing.Size(279, 73);
		m_tableLayoutPanelLeft.TabIndex = 1;
		// 
		// m_labelControlValue
		// 
		m_labelControlValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlValue.Location = new System.Drawing.Point(3, 29);
		m_labelControlValue.Name = "m_labelControlValue";
		m_labelControlValue.Size = new System.Drawing.Size(30, 13);
		m_labelControlValue.TabIndex = 4;
		m_labelControlValue.Text = "Value:";
		// 
		// m_labelControlName
		// 
		m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlName.Location = new System.Drawing.Point(3, 5);
		m_labelControlName.Name = "m_labelControlName";
		m_labelControlName.Size = new System.Drawing.Size(31, 13);
		m_labelControlName.TabIndex = 3;
		m_labelControlName.Text = "Name:";
		// 
		// m_lantariaTextBoxName
		// 
		m_lantariaTextBoxName.BindingPropertyName = null;
		m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaTextBoxName.Location = new System.Drawing.Point(39, 3);
		m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
		m_lantariaTextBoxName.Size = new System.Drawing.Size(237, 20);
		m_lantariaTextBoxName.TabIndex = 1;
		// 
		// m_tableLayoutPanelDescription
		// 
		m_tableLayoutPanelDescription.ColumnCount = 1;
		m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tableLayoutPanelDescription.Controls.Add(m_labelControlDescription, 0, 0);
		m_tableLayoutPanelDescription.Controls.Add(m_lantariaMemoBoxDescription, 0, 1);
		m_tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
		m_tableLayoutPanelDescription.Location = new System.Drawing.Point(10, 245);
		m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
		m_tableLayoutPanelDescription.RowCount = 2;
		m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tableLayoutPanelDescription.Size = new System.Drawing.Size(578, 100);
		m_tableLayoutPanelDescription.TabIndex = 16;
		// 
		// m_labelControlDescription
		// 
		m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlDescription.Location = new System.Drawing.Point(3, 5);
		m_labelControlDescription.Name = "m_labelControlDescription";
		m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
		m_labelControlDescription.TabIndex = 0;
		m_labelControlDescription.Text = "Description:";
		// 
		// m_lantariaMemoBoxDescription
		// 
		m_lantariaMemoBoxDescription.BindingPropertyName = null;
		m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(2, 27);
		m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
		m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(573, 72);
		m_lantariaMemoBoxDescription.TabIndex = 1;
		m_lantariaMemoBoxDescription.UseOptimizedRendering = true;
		// 
		// m_splitterControlMain
		// 
		m_splitterControlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
		m_splitterControlMain.Location = new System.Drawing.Point(10, 240);
		m_splitterControlMain.MinExtra = 305;
		m_splitterControlMain.MinSize = 40;
		m_splitterControlMain.Name = "m_splitterControlMain";
		m_splitterControlMain.Size = new System.Drawing.Size(578, 5);
		m_splitterControlMain.TabIndex = 17;
		m_splitterControlMain.TabStop = false;
		// 
		// m_lantariaRadioButtonTrue
		// 
		m_lantariaRadioButtonTrue.BindingPropertyName = null;
		m_lantariaRadioButtonTrue.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaRadioButtonTrue.EditValue = true;
		m_lantariaRadioButtonTrue.Location = new System.Drawing.Point(37, 27);
		m_lantariaRadioButtonTrue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		m_lantariaRadioButtonTrue.Name = "m_lantariaRadioButtonTrue";
		m_lantariaRadioButtonTrue.Properties.Caption = "True";
		m_lantariaRadioButtonTrue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
		m_lantariaRadioButtonTrue.Size = new System.Drawing.Size(239, 19);
		m_lantariaRadioButtonTrue.TabIndex = 42;
		// 
		// m_lantariaRadioButtonFalse
		// 
		m_lantariaRadioButtonFalse.BindingPropertyName = null;
		m_lantariaRadioButtonFalse.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaRadioButtonFalse.Location = new System.Drawing.Point(37, 51);
		m_lantariaRadioButtonFalse.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		m_lantariaRadioButtonFalse.Name = "m_lantariaRadioButtonFalse";
		m_lantariaRadioButtonFalse.Properties.Caption = "False";
		m_lantariaRadioButtonFalse.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
		m_lantariaRadioButtonFalse.Size = new System.Drawing.Size(239, 19);
		m_lantariaRadioButtonFalse.TabIndex = 43;
		// 
		// DmsXmsiBooleanConstantPane
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		Controls.Add(m_splitterControlMain);
		Controls.Add(m_tableLayoutPanelDescription);
		Controls.Add(m_tableLayoutPanelMain);
		Name = "DmsXmsiBooleanConstantPane";
		Padding = new System.Windows.Forms.Padding(10);
		Size = new System.Drawing.Size(598, 355);
		m_tableLayoutPanelMain.ResumeLayout(false);
		m_tableLayoutPanelLeft.ResumeLayout(false);
		m_tableLayoutPanelLeft.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxName.Properties).EndInit();
		m_tableLayoutPanelDescription.ResumeLayout(false);
		m_tableLayoutPanelDescription.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_lantariaMemoBoxDescription.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_lantariaRadioButtonTrue.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_lantariaRadioButtonFalse.Properties).EndInit();
		ResumeLayout(false);

	}

	#endregion

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelLeft;
	private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDescription;
	private DevExpress.XtraEditors.LabelControl m_labelControlDescription;
	private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
	private DevExpress.XtraEditors.SplitterControl m_splitterControlMain;
	private DevExpress.XtraEditors.LabelControl m_labelControlValue;
	private DevExpress.XtraEditors.LabelControl m_labelControlName;
	private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonFalse;
	private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonTrue;

	#endregion
}
