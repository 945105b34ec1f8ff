using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    partial class ProcessingBlockPane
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
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            m_txtDescription = new Controls.TextBox.LantariaMemoBox();
            m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            m_lblState = new DevExpress.XtraEditors.LabelControl();
            m_cbxState = new Controls.ComboBox.LantariaEnabledDisabledBox();
            m_lblUpdateRate = new DevExpress.XtraEditors.LabelControl();
            m_cbxUpdateRate = new Controls.ComboBox.LantariaComboBox();
            m_labelControlHelpImage = new DevExpress.XtraEditors.LabelControl();
            m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            m_txtName = new Controls.TextBox.LantariaTextBox();
            m_lblName = new DevExpress.XtraEditors.LabelControl();
            m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_txtDescription.Properties)).BeginInit();
            m_tlpMain.SuspendLayout();
            m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxUpdateRate.Properties)).BeginInit();
            m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_txtName.Properties)).BeginInit();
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
            m_tlpDescription.Location = new System.Drawing.Point(10, 473);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Size = new System.Drawing.Size(644, 100);
            m_tlpDescription.TabIndex = 1;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(3, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(638, 18);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "&Description";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.EditValue = "";
            m_txtDescription.Location = new System.Drawing.Point(2, 27);
            m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(639, 72);
            m_txtDescription.TabIndex = 1;
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitterDescription.Location = new System.Drawing.Point(10, 468);
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(644, 5);
            m_splitterDescription.TabIndex = 2;
            m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(10, 10);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.RowCount = 2;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(644, 458);
            m_tlpMain.TabIndex = 3;
            // 
            // m_tlpRight
            // 
            m_tlpRight.ColumnCount = 3;
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_lblState, 0, 0);
            m_tlpRight.Controls.Add(m_cbxState, 2, 0);
            m_tlpRight.Controls.Add(m_lblUpdateRate, 0, 1);
            m_tlpRight.Controls.Add(m_cbxUpdateRate, 2, 1);
            m_tlpRight.Controls.Add(m_labelControlHelpImage, 1, 1);
            m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRight.Location = new System.Drawing.Point(332, 0);
            m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRight.Name = "m_tlpRight";
            m_tlpRight.RowCount = 2;
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpRight.Size = new System.Drawing.Size(312, 48);
            m_tlpRight.TabIndex = 1;
            // 
            // m_lblState
            // 
            m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblState.Location = new System.Drawing.Point(3, 3);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(65, 18);
            m_lblState.TabIndex = 0;
            m_lblState.Text = "&State";
            // 
            // m_cbxState
            // 
            m_cbxState.BindingPropertyName = null;
            m_cbxState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxState.Location = new System.Drawing.Point(97, 3);
            m_cbxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxState.Name = "m_cbxState";
            m_cbxState.Properties.AutoComplete = false;
            m_cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxState.SelectedValue = null;
            m_cbxState.Size = new System.Drawing.Size(212, 20);
            m_cbxState.TabIndex = 3;
            // 
            // m_lblUpdateRate
            // 
            m_lblUpdateRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblUpdateRate.Location = new System.Drawing.Point(3, 29);
            m_lblUpdateRate.Name = "m_lblUpdateRate";
            m_lblUpdateRate.Size = new System.Drawing.Size(65, 13);
            m_lblUpdateRate.TabIndex = 1;
            m_lblUpdateRate.Text = "&Update Rate";
            // 
            // m_cbxUpdateRate
            // 
            m_cbxUpdateRate.BindingPropertyName = null;
            m_cbxUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxUpdateRate.Location = new System.Drawing.Point(97, 27);
            m_cbxUpdateRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxUpdateRate.Name = "m_cbxUpdateRate";
            m_cbxUpdateRate.Properties.AutoComplete = false;
            m_cbxUpdateRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cbxUpdateRate.SelectedValue = null;
            m_cbxUpdateRate.Size = new System.Drawing.Size(212, 20);
            m_cbxUpdateRate.TabIndex = 3;
            // 
            // m_labelControlHelpImage
            // 
            m_labelControlHelpImage.Appearance.Image = Configurator.BasicMath.Properties.Resources.help;
            m_labelControlHelpImage.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            m_labelControlHelpImage.Dock = System.Windows.Forms.DockStyle.Fill;
            m_labelControlHelpImage.Location = new System.Drawing.Point(74, 27);
            m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            m_labelControlHelpImage.Size = new System.Drawing.Size(18, 18);
            m_labelControlHelpImage.TabIndex = 4;
            m_labelControlHelpImage.ToolTip = "Every defined processing block is executed at this rate";
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeft.Name = "m_tlpLeft";
            m_tlpLeft.RowCount = 2;
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpLeft.Size = new System.Drawing.Size(312, 48);
            m_tlpLeft.TabIndex = 0;
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.EditValue = "";
            m_txtName.Location = new System.Drawing.Point(95, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new System.Drawing.Size(214, 20);
            m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblName.Location = new System.Drawing.Point(3, 3);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(87, 18);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "&Name";
            // 
            // ProcessingBlockPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(m_tlpMain);
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpDescription);
            Name = "ProcessingBlockPane";
            Padding = new System.Windows.Forms.Padding(10);
            Size = new System.Drawing.Size(664, 583);
            m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_txtDescription.Properties)).EndInit();
            m_tlpMain.ResumeLayout(false);
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxUpdateRate.Properties)).EndInit();
            m_tlpLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_txtName.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private Controls.TextBox.LantariaMemoBox m_txtDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private Controls.TextBox.LantariaTextBox m_txtName;
        private Controls.ComboBox.LantariaEnabledDisabledBox m_cbxState;
        private Controls.ComboBox.LantariaComboBox m_cbxUpdateRate;
        private DevExpress.XtraEditors.LabelControl m_lblUpdateRate;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelpImage;
    }
}
