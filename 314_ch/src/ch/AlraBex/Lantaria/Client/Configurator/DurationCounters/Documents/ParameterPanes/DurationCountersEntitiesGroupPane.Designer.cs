using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes;

partial class DurationCountersEntitiesGroupPane
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        m_lantariaTextBoxName = new LantariaTextBox();
        m_lantariaEnabledDisabledBoxState = new LantariaEnabledDisabledBox();
        m_labelControlName = new LabelControl();
        m_labelControlState = new LabelControl();
        m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        m_tableLayoutPanelTopRight = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlQualifier = new LabelControl();
        m_comboBoxRectifier = new LantariaRectifierComboBox();
        m_tableLayoutPanelTopLeft = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlPhysicalQuantity = new LabelControl();
        m_tableLayoutPanelName = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlNameTooltip = new LabelControl();
        m_textEditPhysicalQuantity = new TextEdit();
        m_physicalValueBoxThreshold = new LantariaPhysicalValueBox();
        m_labelControlThreshold = new LabelControl();
        m_tableLayoutPanelWarning = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlWarningIcon = new LabelControl();
        m_labelControlWarningMessage = new LabelControl();
        ((System.ComponentModel.ISupportInitialize)(m_lantariaTextBoxName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
        m_tableLayoutPanelMain.SuspendLayout();
        m_tableLayoutPanelTopRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(m_comboBoxRectifier.Properties)).BeginInit();
        m_tableLayoutPanelTopLeft.SuspendLayout();
        m_tableLayoutPanelName.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(m_textEditPhysicalQuantity.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_physicalValueBoxThreshold.Properties)).BeginInit();
        m_tableLayoutPanelWarning.SuspendLayout();
        SuspendLayout();
        // 
        // m_lantariaTextBoxName
        // 
        m_lantariaTextBoxName.BindingPropertyName = null;
        m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
        m_lantariaTextBoxName.EditValue = "";
        m_lantariaTextBoxName.Location = new System.Drawing.Point(2, 3);
        m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
        m_lantariaTextBoxName.Properties.AutoHeight = false;
        m_lantariaTextBoxName.Size = new System.Drawing.Size(241, 20);
        m_lantariaTextBoxName.TabIndex = 4;
        // 
        // m_lantariaEnabledDisabledBoxState
        // 
        m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
        m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
        m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(52, 3);
        m_lantariaEnabledDisabledBoxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
        m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
        m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        m_lantariaEnabledDisabledBoxState.SelectedValue = null;
        m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(304, 20);
        m_lantariaEnabledDisabledBoxState.TabIndex = 5;
        // 
        // m_labelControlName
        // 
        m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlName.Location = new System.Drawing.Point(3, 5);
        m_labelControlName.Name = "m_labelControlName";
        m_labelControlName.Size = new System.Drawing.Size(31, 13);
        m_labelControlName.TabIndex = 6;
        m_labelControlName.Text = "Name";
        // 
        // m_labelControlState
        // 
        m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlState.Location = new System.Drawing.Point(3, 5);
        m_labelControlState.Name = "m_labelControlState";
        m_labelControlState.Size = new System.Drawing.Size(30, 13);
        m_labelControlState.TabIndex = 7;
        m_labelControlState.Text = "State";
        // 
        // m_tableLayoutPanelMain
        // 
        m_tableLayoutPanelMain.AutoSize = true;
        m_tableLayoutPanelMain.ColumnCount = 3;
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelTopRight, 2, 0);
        m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelTopLeft, 0, 0);
        m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelWarning, 0, 1);
        m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
        m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
        m_tableLayoutPanelMain.RowCount = 3;
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelMain.Size = new System.Drawing.Size(750, 435);
        m_tableLayoutPanelMain.TabIndex = 1;
        // 
        // m_tableLayoutPanelTopRight
        // 
        m_tableLayoutPanelTopRight.AutoSize = true;
        m_tableLayoutPanelTopRight.ColumnCount = 2;
        m_tableLayoutPanelTopRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelTopRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelTopRight.Controls.Add(m_labelControlQualifier, 0, 1);
        m_tableLayoutPanelTopRight.Controls.Add(m_lantariaEnabledDisabledBoxState, 1, 0);
        m_tableLayoutPanelTopRight.Controls.Add(m_comboBoxRectifier, 1, 1);
        m_tableLayoutPanelTopRight.Controls.Add(m_labelControlState, 0, 0);
        m_tableLayoutPanelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelTopRight.Location = new System.Drawing.Point(388, 3);
        m_tableLayoutPanelTopRight.Name = "m_tableLayoutPanelTopRight";
        m_tableLayoutPanelTopRight.RowCount = 3;
        m_tableLayoutPanelTopRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelTopRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelTopRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelTopRight.Size = new System.Drawing.Size(359, 72);
        m_tableLayoutPanelTopRight.TabIndex = 2;
        // 
        // m_labelControlQualifier
        // 
        m_labelControlQualifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlQualifier.Location = new System.Drawing.Point(3, 29);
        m_labelControlQualifier.Name = "m_labelControlQualifier";
        m_labelControlQualifier.Size = new System.Drawing.Size(44, 13);
        m_labelControlQualifier.TabIndex = 2;
        m_labelControlQualifier.Text = "Qualifier";
        // 
        // m_comboBoxRectifier
        // 
        m_comboBoxRectifier.BindingPropertyName = null;
        m_comboBoxRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
        m_comboBoxRectifier.Location = new System.Drawing.Point(52, 27);
        m_comboBoxRectifier.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_comboBoxRectifier.Name = "m_comboBoxRectifier";
        m_comboBoxRectifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        m_comboBoxRectifier.SelectedValue = null;
        m_comboBoxRectifier.Size = new System.Drawing.Size(304, 20);
        m_comboBoxRectifier.TabIndex = 7;
        // 
        // m_tableLayoutPanelTopLeft
        // 
        m_tableLayoutPanelTopLeft.AutoSize = true;
        m_tableLayoutPanelTopLeft.ColumnCount = 2;
        m_tableLayoutPanelTopLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelTopLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelTopLeft.Controls.Add(m_labelControlName, 0, 0);
        m_tableLayoutPanelTopLeft.Controls.Add(m_labelControlPhysicalQuantity, 0, 1);
        m_tableLayoutPanelTopLeft.Controls.Add(m_tableLayoutPanelName, 1, 0);
        m_tableLayoutPanelTopLeft.Controls.Add(m_textEditPhysicalQuantity, 1, 1);
        m_tableLayoutPanelTopLeft.Controls.Add(m_physicalValueBoxThreshold, 1, 2);
        m_tableLayoutPanelTopLeft.Controls.Add(m_labelControlThreshold, 0, 2);
        m_tableLayoutPanelTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelTopLeft.Location = new System.Drawing.Point(3, 3);
        m_tableLayoutPanelTopLeft.Name = "m_tableLayoutPanelTopLeft";
        m_tableLayoutPanelTopLeft.RowCount = 3;
        m_tableLayoutPanelTopLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelTopLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelTopLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelTopLeft.Size = new System.Drawing.Size(359, 72);
        m_tableLayoutPanelTopLeft.TabIndex = 1;
        // 
        // m_labelControlPhysicalQuantity
        // 
        m_labelControlPhysicalQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlPhysicalQuantity.Location = new System.Drawing.Point(3, 29);
        m_labelControlPhysicalQuantity.Name = "m_labelControlPhysicalQuantity";
        m_labelControlPhysicalQuantity.Size = new System.Drawing.Size(87, 13);
        m_labelControlPhysicalQuantity.TabIndex = 0;
        m_labelControlPhysicalQuantity.Text = "Physical quantity";
        // 
        // m_tableLayoutPanelName
        // 
        m_tableLayoutPanelName.AutoSize = true;
        m_tableLayoutPanelName.ColumnCount = 2;
        m_tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelName.Controls.Add(m_lantariaTextBoxName, 0, 0);
        m_tableLayoutPanelName.Controls.Add(m_labelControlNameTooltip, 1, 0);
        m_tableLayoutPanelName.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelName.Location = new System.Drawing.Point(93, 0);
        m_tableLayoutPanelName.Margin = new System.Windows.Forms.Padding(0);
        m_tableLayoutPanelName.Name = "m_tableLayoutPanelName";
        m_tableLayoutPanelName.RowCount = 1;
        m_tableLayoutPanelName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelName.Size = new System.Drawing.Size(266, 24);
        m_tableLayoutPanelName.TabIndex = 3;
        // 
        // m_labelControlNameTooltip
        // 
        m_labelControlNameTooltip.Dock = System.Windows.Forms.DockStyle.Fill;
        m_labelControlNameTooltip.Location = new System.Drawing.Point(249, 3);
        m_labelControlNameTooltip.MaximumSize = new System.Drawing.Size(20, 20);
        m_labelControlNameTooltip.Name = "m_labelControlNameTooltip";
        m_labelControlNameTooltip.Size = new System.Drawing.Size(0, 13);
        m_labelControlNameTooltip.TabIndex = 5;
        m_labelControlNameTooltip.ToolTip = "Choose a name to identify this protection\r\n";
        // 
        // m_textEditPhysicalQuantity
        // 
        m_textEditPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
        m_textEditPhysicalQuantity.Location = new System.Drawing.Point(95, 27);
        m_textEditPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_textEditPhysicalQuantity.Name = "m_textEditPhysicalQuantity";
        m_textEditPhysicalQuantity.Properties.ReadOnly = true;
        m_textEditPhysicalQuantity.Size = new System.Drawing.Size(261, 20);
        m_textEditPhysicalQuantity.TabIndex = 1;
        // 
        // m_physicalValueBoxThreshold
        // 
        m_physicalValueBoxThreshold.AllowScientificNotationDisplay = Winform.Controls.ScientificNotationOption.Default;
        m_physicalValueBoxThreshold.BindingPropertyName = null;
        m_physicalValueBoxThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
        m_physicalValueBoxThreshold.HideAngleConventionPart = false;
        m_physicalValueBoxThreshold.Location = new System.Drawing.Point(95, 51);
        m_physicalValueBoxThreshold.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_physicalValueBoxThreshold.Name = "m_physicalValueBoxThreshold";
        m_physicalValueBoxThreshold.PhysicalQuantity = null;
        m_physicalValueBoxThreshold.Size = new System.Drawing.Size(261, 20);
        m_physicalValueBoxThreshold.TabIndex = 7;
        m_physicalValueBoxThreshold.TabStop = false;
        m_physicalValueBoxThreshold.UseDefaultLookAndFeel = true;
        // 
        // m_labelControlThreshold
        // 
        m_labelControlThreshold.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlThreshold.Location = new System.Drawing.Point(3, 53);
        m_labelControlThreshold.Name = "m_labelControlThreshold";
        m_labelControlThreshold.Size = new System.Drawing.Size(51, 13);
        m_labelControlThreshold.TabIndex = 4;
        m_labelControlThreshold.Text = "Threshold";
        // 
        // m_tableLayoutPanelWarning
        // 
        m_tableLayoutPanelWarning.AutoSize = true;
        m_tableLayoutPanelWarning.ColumnCount = 2;
        m_tableLayoutPanelMain.SetColumnSpan(m_tableLayoutPanelWarning, 3);
        m_tableLayoutPanelWarning.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelWarning.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelWarning.Controls.Add(m_labelControlWarningIcon, 0, 0);
        m_tableLayoutPanelWarning.Controls.Add(m_labelControlWarningMessage, 1, 0);
        m_tableLayoutPanelWarning.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelWarning.Location = new System.Drawing.Point(0, 78);
        m_tableLayoutPanelWarning.Margin = new System.Windows.Forms.Padding(0);
        m_tableLayoutPanelWarning.Name = "m_tableLayoutPanelWarning";
        m_tableLayoutPanelWarning.RowCount = 1;
        m_tableLayoutPanelWarning.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelWarning.Size = new System.Drawing.Size(750, 19);
        m_tableLayoutPanelWarning.TabIndex = 3;
        // 
        // m_labelControlWarningIcon
        // 
        m_labelControlWarningIcon.Location = new System.Drawing.Point(3, 3);
        m_labelControlWarningIcon.Name = "m_labelControlWarningIcon";
        m_labelControlWarningIcon.Size = new System.Drawing.Size(0, 13);
        m_labelControlWarningIcon.TabIndex = 0;
        // 
        // m_labelControlWarningMessage
        // 
        m_labelControlWarningMessage.Location = new System.Drawing.Point(23, 3);
        m_labelControlWarningMessage.Name = "m_labelControlWarningMessage";
        m_labelControlWarningMessage.Size = new System.Drawing.Size(451, 13);
        m_labelControlWarningMessage.TabIndex = 1;
        m_labelControlWarningMessage.Text = "This protection is sensitive to a measurement property that is not available in t" +
    "he selected slot";
        // 
        // DurationCountersEntitiesGroupPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_tableLayoutPanelMain);
        Name = "DurationCountersEntitiesGroupPane";
        Padding = new System.Windows.Forms.Padding(10);
        Size = new System.Drawing.Size(770, 455);
        ((System.ComponentModel.ISupportInitialize)(m_lantariaTextBoxName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
        m_tableLayoutPanelMain.ResumeLayout(false);
        m_tableLayoutPanelMain.PerformLayout();
        m_tableLayoutPanelTopRight.ResumeLayout(false);
        m_tableLayoutPanelTopRight.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(m_comboBoxRectifier.Properties)).EndInit();
        m_tableLayoutPanelTopLeft.ResumeLayout(false);
        m_tableLayoutPanelTopLeft.PerformLayout();
        m_tableLayoutPanelName.ResumeLayout(false);
        m_tableLayoutPanelName.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(m_textEditPhysicalQuantity.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_physicalValueBoxThreshold.Properties)).EndInit();
        m_tableLayoutPanelWarning.ResumeLayout(false);
        m_tableLayoutPanelWarning.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion

    private LantariaTextBox m_lantariaTextBoxName;
    private LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
    private DevExpress.XtraEditors.LabelControl m_labelControlName;
    private DevExpress.XtraEditors.LabelControl m_labelControlState;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTopLeft;
    private DevExpress.XtraEditors.LabelControl m_labelControlPhysicalQuantity;
    private TextEdit m_textEditPhysicalQuantity;
    private DevExpress.XtraEditors.LabelControl m_labelControlQualifier;
    private LantariaPhysicalValueBox m_physicalValueBoxThreshold;
    private DevExpress.XtraEditors.LabelControl m_labelControlThreshold;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTopRight;
    private LantariaRectifierComboBox m_comboBoxRectifier;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelName;
    private DevExpress.XtraEditors.LabelControl m_labelControlNameTooltip;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelWarning;
    private DevExpress.XtraEditors.LabelControl m_labelControlWarningIcon;
    private DevExpress.XtraEditors.LabelControl m_labelControlWarningMessage;
}
