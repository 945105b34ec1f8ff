using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

    /// <summary>
    /// Parameter pane class for spectral lines processing parameters.
    /// </summary>
    [ToolboxItem(false)]
    public class CmSpectralLinesProcessingPane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel m_tlpRight;
        private Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;

/// <summary>
        /// Initializes a new instance of the <see cref="CmSpectralLinesProcessingPane"/> class.
        /// </summary>
        public CmSpectralLinesProcessingPane()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc />
        protected override void RegisterControls()
        {
            this.ControlsManager.RegisterControl(this.m_txtName, "Name");
            this.ControlsManager.RegisterControl(this.m_edbState, "State", LantariaRole.Service, LantariaRole.Admin);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpMain = new TableLayoutPanel();
            this.m_tlpRight = new TableLayoutPanel();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 2;
            this.m_tlpMain.RowStyles.Add(new RowStyle());
            this.m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(420, 430);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpRight.Dock = DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 1;
            this.m_tlpRight.RowStyles.Add(new RowStyle());
            this.m_tlpRight.Size = new System.Drawing.Size(420, 26);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(40, 3);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(157, 20);
            this.m_txtName.TabIndex = 24;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = DockStyle.Fill;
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
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 33;
            this.m_labelControlName.Text = "Name";
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(223, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 34;
            this.m_labelControlState.Text = "State";
            // 
            // CmSpectralLinesProcessingPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmSpectralLinesProcessingPane";
            this.Padding = new Padding(10);
            this.Size = new System.Drawing.Size(440, 450);
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
