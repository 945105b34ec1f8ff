using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Controls;
using LantariaComboBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox;
using LantariaEnabledDisabledBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox;
using LantariaTextBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox;

using DevExpress.XtraEditors;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    partial class DmsWaveformDataEntitySetup
    {
        private string m_waveformNamePropertyNam;
        private string m_fftLineCountPropertyName;
        private string m_waveformIsDisabledPropertyName;

        private System.ComponentModel.IContainer components = null;
        private BindingWatcher m_bwSpectrumSize;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private GroupControl m_grpWaveform;
        private System.Windows.Forms.TableLayoutPanel m_tblWaveform;
        private System.Windows.Forms.TableLayoutPanel m_tblWaveformRight;
        private LantariaEnabledDisabledBox m_edbWaveformState;
        private LabelControl m_lblWaveformEnabled;
        private System.Windows.Forms.TableLayoutPanel m_tblWaveformLeft;
        private LantariaComboBox m_cbxPointCount;
        private LabelControl m_lblWaveformName;
        private LabelControl m_lblWaveformSize;
        private LantariaTextBox m_txtWaveformOutputName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_bwSpectrumSize = new BindingWatcher();
            m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_grpWaveform = new GroupControl();
            m_tblWaveform = new System.Windows.Forms.TableLayoutPanel();
            m_tblWaveformRight = new System.Windows.Forms.TableLayoutPanel();
            m_edbWaveformState = new LantariaEnabledDisabledBox();
            m_lblWaveformEnabled = new LabelControl();
            m_tblWaveformLeft = new System.Windows.Forms.TableLayoutPanel();
            m_txtWaveformOutputName = new LantariaTextBox();
            m_lblWaveformSize = new LabelControl();
            m_cbxPointCount = new LantariaComboBox();
            m_lblWaveformName = new LabelControl();
            m_tlpMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_grpWaveform).BeginInit();
            m_grpWaveform.SuspendLayout();
            m_tblWaveform.SuspendLayout();
            m_tblWaveformRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_edbWaveformState.Properties).BeginInit();
            m_tblWaveformLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtWaveformOutputName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxPointCount.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tlpMainLayout
            // 
            m_tlpMainLayout.ColumnCount = 1;
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.Controls.Add(m_grpWaveform, 0, 0);
            m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            m_tlpMainLayout.Margin = new System.Windows.Forms.Padding(0);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 2;
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.Size = new System.Drawing.Size(537, 107);
            m_tlpMainLayout.TabIndex = 0;
            // 
            // m_grpWaveform
            // 
            m_grpWaveform.Controls.Add(m_tblWaveform);
            m_grpWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpWaveform.Location = new System.Drawing.Point(3, 3);
            m_grpWaveform.Name = "m_grpWaveform";
            m_grpWaveform.Size = new System.Drawing.Size(531, 72);
            m_grpWaveform.TabIndex = 5;
            m_grpWaveform.Text = "Waveform";
            // 
            // m_tblWaveform
            // 
            m_tblWaveform.ColumnCount = 3;
            m_tblWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tblWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tblWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tblWaveform.Controls.Add(m_tblWaveformRight, 2, 0);
            m_tblWaveform.Controls.Add(m_tblWaveformLeft, 0, 0);
            m_tblWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tblWaveform.Location = new System.Drawing.Point(2, 22);
            m_tblWaveform.Name = "m_tblWaveform";
            m_tblWaveform.RowCount = 2;
            m_tblWaveform.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            m_tblWaveform.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblWaveform.Size = new System.Drawing.Size(527, 48);
            m_tblWaveform.TabIndex = 1;
            // 
            // m_tblWaveformRight
            // 
            m_tblWaveformRight.ColumnCount = 2;
            m_tblWaveformRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tblWaveformRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblWaveformRight.Controls.Add(m_edbWaveformState, 1, 0);
            m_tblWaveformRight.Controls.Add(m_lblWaveformEnabled, 0, 0);
            m_tblWaveformRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tblWaveformRight.Location = new System.Drawing.Point(273, 0);
            m_tblWaveformRight.Margin = new System.Windows.Forms.Padding(0);
            m_tblWaveformRight.Name = "m_tblWaveformRight";
            m_tblWaveformRight.RowCount = 2;
            m_tblWaveformRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tblWaveformRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblWaveformRight.Size = new System.Drawing.Size(254, 48);
            m_tblWaveformRight.TabIndex = 40;
            // 
            // m_edbWaveformState
            // 
            m_edbWaveformState.BindingPropertyName = null;
            m_edbWaveformState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbWaveformState.EditValue = false;
            m_edbWaveformState.Location = new System.Drawing.Point(75, 3);
            m_edbWaveformState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbWaveformState.Name = "m_edbWaveformState";
            m_edbWaveformState.Properties.AutoComplete = false;
            m_edbWaveformState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_edbWaveformState.SelectedValue = false;
            m_edbWaveformState.Size = new System.Drawing.Size(176, 20);
            m_edbWaveformState.TabIndex = 20;
            // 
            // m_lblWaveformEnabled
            // 
            m_lblWaveformEnabled.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblWaveformEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblWaveformEnabled.Location = new System.Drawing.Point(3, 3);
            m_lblWaveformEnabled.Name = "m_lblWaveformEnabled";
            m_lblWaveformEnabled.Size = new System.Drawing.Size(67, 18);
            m_lblWaveformEnabled.TabIndex = 16;
            m_lblWaveformEnabled.Text = "State:";
            // 
            // m_tblWaveformLeft
            // 
            m_tblWaveformLeft.ColumnCount = 2;
            m_tblWaveformLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tblWaveformLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblWaveformLeft.Controls.Add(m_txtWaveformOutputName, 1, 0);
            m_tblWaveformLeft.Controls.Add(m_lblWaveformSize, 0, 1);
            m_tblWaveformLeft.Controls.Add(m_cbxPointCount, 1, 1);
            m_tblWaveformLeft.Controls.Add(m_lblWaveformName, 0, 0);
            m_tblWaveformLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tblWaveformLeft.Location = new System.Drawing.Point(0, 0);
            m_tblWaveformLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tblWaveformLeft.Name = "m_tblWaveformLeft";
            m_tblWaveformLeft.RowCount = 3;
            m_tblWaveformLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tblWaveformLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tblWaveformLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tblWaveformLeft.Size = new System.Drawing.Size(253, 48);
            m_tblWaveformLeft.TabIndex = 39;
            // 
            // m_txtWaveformOutputName
            // 
            m_txtWaveformOutputName.BindingPropertyName = null;
            m_txtWaveformOutputName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtWaveformOutputName.EditValue = "";
            m_txtWaveformOutputName.Location = new System.Drawing.Point(84, 3);
            m_txtWaveformOutputName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtWaveformOutputName.Name = "m_txtWaveformOutputName";
            m_txtWaveformOutputName.Properties.AutoHeight = false;
            m_txtWaveformOutputName.Size = new System.Drawing.Size(166, 20);
            m_txtWaveformOutputName.TabIndex = 35;
            // 
            // m_lblWaveformSize
            // 
            m_lblWaveformSize.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblWaveformSize.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblWaveformSize.Location = new System.Drawing.Point(3, 27);
            m_lblWaveformSize.Name = "m_lblWaveformSize";
            m_lblWaveformSize.Size = new System.Drawing.Size(76, 18);
            m_lblWaveformSize.TabIndex = 34;
            m_lblWaveformSize.Text = "Size:";
            // 
            // m_cbxPointCount
            // 
            m_cbxPointCount.BindingPropertyName = null;
            m_cbxPointCount.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxPointCount.Location = new System.Drawing.Point(84, 27);
            m_cbxPointCount.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxPointCount.Name = "m_cbxPointCount";
            m_cbxPointCount.Properties.AutoComplete = false;
            m_cbxPointCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxPointCount.SelectedValue = null;
            m_cbxPointCount.Size = new System.Drawing.Size(166, 20);
            m_cbxPointCount.TabIndex = 33;
            // 
            // m_lblWaveformName
            // 
            m_lblWaveformName.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblWaveformName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblWaveformName.Location = new System.Drawing.Point(3, 3);
            m_lblWaveformName.Name = "m_lblWaveformName";
            m_lblWaveformName.Size = new System.Drawing.Size(76, 18);
            m_lblWaveformName.TabIndex = 15;
            m_lblWaveformName.Text = "Name:";
            // 
            // DmsWaveformDataEntitySetup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tlpMainLayout);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "DmsWaveformDataEntitySetup";
            Size = new System.Drawing.Size(537, 107);
            m_tlpMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_grpWaveform).EndInit();
            m_grpWaveform.ResumeLayout(false);
            m_tblWaveform.ResumeLayout(false);
            m_tblWaveformRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_edbWaveformState.Properties).EndInit();
            m_tblWaveformLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_txtWaveformOutputName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxPointCount.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
