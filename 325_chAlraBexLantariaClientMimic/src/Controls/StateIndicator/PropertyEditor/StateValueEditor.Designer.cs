namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor
{
    partial class StateValueEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private DevExpress.XtraEditors.ColorPickEdit _stateColorPickEdit;
        private DevExpress.XtraEditors.TextEdit _stateNameTextEdit;
        private DevExpress.XtraEditors.CheckEdit _autoCheckEdit;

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
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._stateColorPickEdit = new DevExpress.XtraEditors.ColorPickEdit();
            this._stateNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this._autoCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._stateColorPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._stateNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._autoCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.AutoSize = true;
            this._mainTableLayoutPanel.ColumnCount = 3;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.Controls.Add(this._stateColorPickEdit, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._stateNameTextEdit, 1, 0);
            this._mainTableLayoutPanel.Controls.Add(this._autoCheckEdit, 2, 0);
            this._mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 1;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(487, 33);
            this._mainTableLayoutPanel.TabIndex = 0;
            // 
            // _stateColorPickEdit
            // 
            this._stateColorPickEdit.EditValue = System.Drawing.Color.Empty;
            this._stateColorPickEdit.Location = new System.Drawing.Point(3, 3);
            this._stateColorPickEdit.Name = "_stateColorPickEdit";
            this._stateColorPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this._stateColorPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._stateColorPickEdit.Size = new System.Drawing.Size(70, 26);
            this._stateColorPickEdit.TabIndex = 0;
            this._stateColorPickEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnStateColorPickEditCustomDisplayText);
            // 
            // _stateNameTextEdit
            // 
            this._stateNameTextEdit.EditValue = "";
            this._stateNameTextEdit.Location = new System.Drawing.Point(79, 3);
            this._stateNameTextEdit.Name = "_stateNameTextEdit";
            this._stateNameTextEdit.Size = new System.Drawing.Size(250, 26);
            this._stateNameTextEdit.TabIndex = 1;
            // 
            // _autoCheckEdit
            // 
            this._autoCheckEdit.AutoSizeInLayoutControl = true;
            this._autoCheckEdit.Location = new System.Drawing.Point(335, 3);
            this._autoCheckEdit.Name = "_autoCheckEdit";
            this._autoCheckEdit.Properties.Caption = "Auto";
            this._autoCheckEdit.Size = new System.Drawing.Size(69, 27);
            this._autoCheckEdit.TabIndex = 2;
            this._autoCheckEdit.CheckStateChanged += new System.EventHandler(this.OnAutoCheckEditCheckStateChanged);
            // 
            // StateValueEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Name = "StateValueEditor";
            this.Size = new System.Drawing.Size(487, 33);
            this._mainTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._stateColorPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._stateNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._autoCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
