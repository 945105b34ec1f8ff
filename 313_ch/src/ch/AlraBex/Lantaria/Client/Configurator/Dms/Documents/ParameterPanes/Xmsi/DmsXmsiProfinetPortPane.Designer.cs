using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

partial class DmsXmsiProfinetPortPane
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelPane;
	private GroupControl _groupControlSettings;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelSettings;
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelSettingsUnits;
	private LabelControl _labelControlPhaseQualifier;
	private SimpleButton _simpleButtonDefaultUnits;
	private ImageComboBoxEdit _imageComboBoxEditPhaseQualifier;
	private DmsXmsiProfinetPublishedMeasurements _profinetPublishedMeasurementsControl;

	/// <inheritdoc />
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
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
	void InitializeComponent()
	{
		_tableLayoutPanelPane = new System.Windows.Forms.TableLayoutPanel();
		_groupControlSettings = new GroupControl();
		_tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
		_tableLayoutPanelSettingsUnits = new System.Windows.Forms.TableLayoutPanel();
		_labelControlPhaseQualifier = new LabelControl();
		_simpleButtonDefaultUnits = new SimpleButton();
		_imageComboBoxEditPhaseQualifier = new ImageComboBoxEdit();
		_profinetPublishedMeasurementsControl = new DmsXmsiProfinetPublishedMeasurements();
		_tableLayoutPanelPane.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)_groupControlSettings).BeginInit();
		_groupControlSettings.SuspendLayout();
		_tableLayoutPanelSettings.SuspendLayout();
		_tableLayoutPanelSettingsUnits.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)_imageComboBoxEditPhaseQualifier.Properties).BeginInit();
		SuspendLayout();
		// 
		// _tableLayoutPanelPane
		// 
		_tableLayoutPanelPane.AutoSize = true;
		_tableLayoutPanelPane.ColumnCount = 1;
		_tableLayoutPanelPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		_tableLayoutPanelPane.Controls.Add(_groupControlSettings, 0, 0);
		_tableLayoutPanelPane.Controls.Add(_profinetPublishedMeasurementsControl, 0, 2);
		_tableLayoutPanelPane.Dock = System.Windows.Forms.DockStyle.Fill;
		_tableLayoutPanelPane.Location = new System.Drawing.Point(0, 0);
		_tableLayoutPanelPane.Margin = new System.Windows.Forms.Padding(2);
		_tableLayoutPanelPane.Name = "_tableLayoutPanelPane";
		_tableLayoutPanelPane.RowCount = 3;
		_tableLayoutPanelPane.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		_tableLayoutPanelPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		_tableLayoutPanelPane.Size = new System.Drawing.Size(693, 440);
		_tableLayoutPanelPane.TabIndex = 9;
		// 
		// _groupControlSettings
		// 
		_groupControlSettings.AutoSize = true;
		_groupControlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		_groupControlSettings.Controls.Add(_tableLayoutPanelSettings);
		_groupControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		_groupControlSettings.Location = new System.Drawing.Point(2, 2);
		_groupControlSettings.Margin = new System.Windows.Forms.Padding(2);
		_groupControlSettings.Name = "_groupControlSettings";
		_groupControlSettings.Size = new System.Drawing.Size(689, 49);
		_groupControlSettings.TabIndex = 1;
		_groupControlSettings.Text = "Settings";
		// 
		// _tableLayoutPanelSettings
		// 
		_tableLayoutPanelSettings.AutoSize = true;
		_tableLayoutPanelSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		_tableLayoutPanelSettings.ColumnCount = 1;
		_tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		_tableLayoutPanelSettings.Controls.Add(_tableLayoutPanelSettingsUnits, 0, 0);
		_tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		_tableLayoutPanelSettings.Location = new System.Drawing.Point(2, 23);
		_tableLayoutPanelSettings.Margin = new System.Windows.Forms.Padding(0);
		_tableLayoutPanelSettings.Name = "_tableLayoutPanelSettings";
		_tableLayoutPanelSettings.RowCount = 5;
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
		_tableLayoutPanelSettings.Size = new System.Drawing.Size(685, 24);
		_tableLayoutPanelSettings.TabIndex = 8;
		// 
		// _tableLayoutPanelSettingsUnits
		// 
		_tableLayoutPanelSettingsUnits.AutoSize = true;
		_tableLayoutPanelSettingsUnits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		_tableLayoutPanelSettingsUnits.ColumnCount = 4;
		_tableLayoutPanelSettingsUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		_tableLayoutPanelSettingsUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		_tableLayoutPanelSettingsUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		_tableLayoutPanelSettingsUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		_tableLayoutPanelSettingsUnits.Controls.Add(_labelControlPhaseQualifier, 2, 0);
		_tableLayoutPanelSettingsUnits.Controls.Add(_simpleButtonDefaultUnits, 0, 0);
		_tableLayoutPanelSettingsUnits.Controls.Add(_imageComboBoxEditPhaseQualifier, 3, 0);
		_tableLayoutPanelSettingsUnits.Dock = System.Windows.Forms.DockStyle.Fill;
		_tableLayoutPanelSettingsUnits.Location = new System.Drawing.Point(0, 0);
		_tableLayoutPanelSettingsUnits.Margin = new System.Windows.Forms.Padding(0);
		_tableLayoutPanelSettingsUnits.Name = "_tableLayoutPanelSettingsUnits";
		_tableLayoutPanelSettingsUnits.RowCount = 1;
		_tableLayoutPanelSettingsUnits.RowStyles.Add(new System.Windows.Forms.RowStyle());
		_tableLayoutPanelSettingsUnits.Size = new System.Drawing.Size(685, 24);
		_tableLayoutPanelSettingsUnits.TabIndex = 0;
		// 
		// _labelControlPhaseQualifier
		// 
		_labelControlPhaseQualifier.Anchor = System.Windows.Forms.AnchorStyles.Right;
		_labelControlPhaseQualifier.Location = new System.Drawing.Point(442, 5);
		_labelControlPhaseQualifier.Margin = new System.Windows.Forms.Padding(2);
		_labelControlPhaseQualifier.Name = "_labelControlPhaseQualifier";
		_labelControlPhaseQualifier.Size = new System.Drawing.Size(74, 13);
		_labelControlPhaseQualifier.TabIndex = 1;
		_labelControlPhaseQualifier.Text = "Phase qualifier";
		// 
		// _simpleButtonDefaultUnits
		// 
		_simpleButtonDefaultUnits.Location = new System.Drawing.Point(2, 2);
		_simpleButtonDefaultUnits.Margin = new System.Windows.Forms.Padding(2);
		_simpleButtonDefaultUnits.Name = "_simpleButtonDefaultUnits";
		_simpleButtonDefaultUnits.Size = new System.Drawing.Size(72, 12);
		_simpleButtonDefaultUnits.TabIndex = 2;
		_simpleButtonDefaultUnits.Text = "Default units";
		_simpleButtonDefaultUnits.Click += OnSimpleButtonDefaultUnitsClick;
		// 
		// _imageComboBoxEditPhaseQualifier
		// 
		_imageComboBoxEditPhaseQualifier.Anchor = System.Windows.Forms.AnchorStyles.Right;
		_imageComboBoxEditPhaseQualifier.Location = new System.Drawing.Point(520, 2);
		_imageComboBoxEditPhaseQualifier.Margin = new System.Windows.Forms.Padding(2);
		_imageComboBoxEditPhaseQualifier.Name = "_imageComboBoxEditPhaseQualifier";
		_imageComboBoxEditPhaseQualifier.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		_imageComboBoxEditPhaseQualifier.Size = new System.Drawing.Size(163, 20);
		_imageComboBoxEditPhaseQualifier.TabIndex = 3;
		_imageComboBoxEditPhaseQualifier.SelectedIndexChanged += OnImageComboBoxEditPhaseQualifierSelectedIndexChanged;
		// 
		// _profinetPublishedMeasurementsControl
		// 
		_profinetPublishedMeasurementsControl.Dock = System.Windows.Forms.DockStyle.Fill;
		_profinetPublishedMeasurementsControl.Location = new System.Drawing.Point(4, 67);
		_profinetPublishedMeasurementsControl.Margin = new System.Windows.Forms.Padding(4);
		_profinetPublishedMeasurementsControl.MinimumSize = new System.Drawing.Size(546, 346);
		_profinetPublishedMeasurementsControl.Name = "_profinetPublishedMeasurementsControl";
		_profinetPublishedMeasurementsControl.Size = new System.Drawing.Size(685, 369);
		_profinetPublishedMeasurementsControl.TabIndex = 2;
		// 
		// DmsXmsiProfinetPortPane
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(_tableLayoutPanelPane);
		Margin = new System.Windows.Forms.Padding(2);
		Name = "DmsXmsiProfinetPortPane";
		Size = new System.Drawing.Size(693, 440);
		_tableLayoutPanelPane.ResumeLayout(false);
		_tableLayoutPanelPane.PerformLayout();
		((System.ComponentModel.ISupportInitialize)_groupControlSettings).EndInit();
		_groupControlSettings.ResumeLayout(false);
		_groupControlSettings.PerformLayout();
		_tableLayoutPanelSettings.ResumeLayout(false);
		_tableLayoutPanelSettings.PerformLayout();
		_tableLayoutPanelSettingsUnits.ResumeLayout(false);
		_tableLayoutPanelSettingsUnits.PerformLayout();
		((System.ComponentModel.ISupportInitialize)_imageComboBoxEditPhaseQualifier.Properties).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion
}
