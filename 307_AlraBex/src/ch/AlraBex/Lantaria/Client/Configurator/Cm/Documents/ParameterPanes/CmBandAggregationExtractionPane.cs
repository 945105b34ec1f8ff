/*
 * Provides an editor pane for a band aggregation extraction, with fields for its name, its enabled
 * or disabled state, the spectrum function and the band. The constructor fills the aggregation
 * list once with every CmSpectrumFunction value. The band list depends on the object being edited,
 * so BindParameters fills it before calling the base binding. RegisterControls links each editor
 * to the extraction property of the same name.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;


namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    [System.ComponentModel.ToolboxItem(false)]
    public class CmBandAggregationExtractionPane : ParameterBasePane
    {
        private System.ComponentModel.IContainer components = null;

        public CmBandAggregationExtractionPane()
        {
            InitializeComponent();

            // Initialize sets how items are shown: each aggregation function appears as its
            // localized string.
            m_cbxAggregation.Initialize<CmSpectrumFunction>(x => x.ToLocalizedString());
            // Every enum value is offered, so the aggregation choices never depend on the bound
            // object.
            m_cbxAggregation.SetItems(Enum.GetValues(typeof(CmSpectrumFunction)).Cast<CmSpectrumFunction>());
            // Only the band display format is set here; the band items come from the bound
            // extraction in BindParameters.
            m_cbxBand.Initialize<CmBand>(x => x.ToString());
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(CmBandAggregationExtraction.Name));
            // Unlike the other editors, the state editor is registered with the Service and Admin
            // roles.
            ControlsManager.RegisterControl(m_edbState, nameof(CmBandAggregationExtraction.IsDisabled), LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxAggregation, nameof(CmBandAggregationExtraction.Function));
            ControlsManager.RegisterControl(m_cbxBand, nameof(CmBandAggregationExtraction.Band));
        }

        protected override void BindParameters()
        {
            var extraction = GetObject<CmBandAggregationExtraction>();

            // The band items are filled, sorted by UserId, before base.BindParameters runs, so the
            // list holds this extraction's bands when the values are bound.
            m_cbxBand.SetItems(extraction
                .GetAvailableFrequencyBands()
                .OrderBy(x => x.UserId));

            base.BindParameters();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components field stays null unless the designer adds components, so this check
            // skips the disposal in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_grpExtraction = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpExtractionLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxBand = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblBand = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpExtractionRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxAggregation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblAggregation = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpExtraction)).BeginInit();
            this.m_grpExtraction.SuspendLayout();
            this.m_tlpExtraction.SuspendLayout();
            this.m_tlpExtractionLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxBand.Properties)).BeginInit();
            this.m_tlpExtractionRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxAggregation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_grpExtraction, 0, 2);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 4;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(420, 430);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 1;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.Size = new System.Drawing.Size(420, 26);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(223, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 32;
            this.m_labelControlState.Text = "State:";
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 31;
            this.m_labelControlName.Text = "Name:";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(40, 3);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(157, 20);
            this.m_txtName.TabIndex = 24;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(259, 3);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(158, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_grpExtraction
            // 
            this.m_grpExtraction.AutoSize = true;
            this.m_grpExtraction.Controls.Add(this.m_tlpExtraction);
            this.m_grpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpExtraction.Location = new System.Drawing.Point(3, 49);
            this.m_grpExtraction.Name = "m_grpExtraction";
            this.m_grpExtraction.Size = new System.Drawing.Size(414, 49);
            this.m_grpExtraction.TabIndex = 27;
            this.m_grpExtraction.Text = "Extraction";
            // 
            // m_tlpExtraction
            // 
            this.m_tlpExtraction.AutoSize = true;
            this.m_tlpExtraction.ColumnCount = 3;
            this.m_tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpExtraction.Controls.Add(this.m_tlpExtractionLeft, 0, 0);
            this.m_tlpExtraction.Controls.Add(this.m_tlpExtractionRight, 2, 0);
            this.m_tlpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpExtraction.Location = new System.Drawing.Point(2, 21);
            this.m_tlpExtraction.Name = "m_tlpExtraction";
            this.m_tlpExtraction.RowCount = 1;
            this.m_tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpExtraction.Size = new System.Drawing.Size(410, 26);
            this.m_tlpExtraction.TabIndex = 0;
            // 
            // m_tlpExtractionLeft
            // 
            this.m_tlpExtractionLeft.AutoSize = true;
            this.m_tlpExtractionLeft.ColumnCount = 2;
            this.m_tlpExtractionLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpExtractionLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpExtractionLeft.Controls.Add(this.m_cbxBand, 1, 0);
            this.m_tlpExtractionLeft.Controls.Add(this.m_lblBand, 0, 0);
            this.m_tlpExtractionLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpExtractionLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpExtractionLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpExtractionLeft.Name = "m_tlpExtractionLeft";
            this.m_tlpExtractionLeft.RowCount = 1;
            this.m_tlpExtractionLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpExtractionLeft.Size = new System.Drawing.Size(195, 26);
            this.m_tlpExtractionLeft.TabIndex = 0;
            // 
            // m_cbxBand
            // 
            this.m_cbxBand.BindingPropertyName = null;
            this.m_cbxBand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxBand.Location = new System.Drawing.Point(37, 3);
            this.m_cbxBand.Name = "m_cbxBand";
            this.m_cbxBand.Properties.AutoComplete = false;
            this.m_cbxBand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxBand.SelectedValue = null;
            this.m_cbxBand.Size = new System.Drawing.Size(155, 20);
            this.m_cbxBand.TabIndex = 42;
            // 
            // m_lblBand
            // 
            this.m_lblBand.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblBand.Location = new System.Drawing.Point(3, 6);
            this.m_lblBand.Name = "m_lblBand";
            this.m_lblBand.Size = new System.Drawing.Size(28, 13);
            this.m_lblBand.TabIndex = 0;
            this.m_lblBand.Text = "Band:";
            // 
            // m_tlpExtractionRight
            // 
            this.m_tlpExtractionRight.AutoSize = true;
            this.m_tlpExtractionRight.ColumnCount = 2;
            this.m_tlpExtractionRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpExtractionRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpExtractionRight.Controls.Add(this.m_cbxAggregation, 1, 0);
            this.m_tlpExtractionRight.Controls.Add(this.m_lblAggregation, 0, 0);
            this.m_tlpExtractionRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpExtractionRight.Location = new System.Drawing.Point(215, 0);
            this.m_tlpExtractionRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpExtractionRight.Name = "m_tlpExtractionRight";
            this.m_tlpExtractionRight.RowCount = 1;
            this.m_tlpExtractionRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpExtractionRight.Size = new System.Drawing.Size(195, 26);
            this.m_tlpExtractionRight.TabIndex = 1;
            // 
            // m_cbxAggregation
            // 
            this.m_cbxAggregation.BindingPropertyName = null;
            this.m_cbxAggregation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxAggregation.Location = new System.Drawing.Point(72, 3);
            this.m_cbxAggregation.Name = "m_cbxAggregation";
            this.m_cbxAggregation.Properties.AutoComplete = false;
            this.m_cbxAggregation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxAggregation.SelectedValue = null;
            this.m_cbxAggregation.Size = new System.Drawing.Size(120, 20);
            this.m_cbxAggregation.TabIndex = 42;
            // 
            // m_lblAggregation
            // 
            this.m_lblAggregation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAggregation.Location = new System.Drawing.Point(3, 6);
            this.m_lblAggregation.Name = "m_lblAggregation";
            this.m_lblAggregation.Size = new System.Drawing.Size(63, 13);
            this.m_lblAggregation.TabIndex = 0;
            this.m_lblAggregation.Text = "Aggregation:";
            // 
            // CmBandAggregationExtractionPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmBandAggregationExtractionPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(440, 450);
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpExtraction)).EndInit();
            this.m_grpExtraction.ResumeLayout(false);
            this.m_grpExtraction.PerformLayout();
            this.m_tlpExtraction.ResumeLayout(false);
            this.m_tlpExtraction.PerformLayout();
            this.m_tlpExtractionLeft.ResumeLayout(false);
            this.m_tlpExtractionLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxBand.Properties)).EndInit();
            this.m_tlpExtractionRight.ResumeLayout(false);
            this.m_tlpExtractionRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxAggregation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.GroupControl m_grpExtraction;
        private System.Windows.Forms.TableLayoutPanel m_tlpExtraction;
        private System.Windows.Forms.TableLayoutPanel m_tlpExtractionLeft;
        private LabelControl m_lblBand;
        private System.Windows.Forms.TableLayoutPanel m_tlpExtractionRight;
        private LabelControl m_lblAggregation;
        private LantariaComboBox m_cbxBand;
        private LantariaComboBox m_cbxAggregation;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;
    }
}
