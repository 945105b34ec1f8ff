namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor
{
    partial class StateValuesDescriptorsEditorForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StateValuesDescriptorsEditorForm));
            this._label = new System.Windows.Forms.Label();
            this._stateValueDescriptorFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._mainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this._okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this._mainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Dock = System.Windows.Forms.DockStyle.Top;
            this._label.Location = new System.Drawing.Point(0, 0);
            this._label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(0, 19);
            this._label.TabIndex = 3;
            // 
            // _stateValueDescriptorFlowLayoutPanel
            // 
            this._stateValueDescriptorFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stateValueDescriptorFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._stateValueDescriptorFlowLayoutPanel.Location = new System.Drawing.Point(0, 19);
            this._stateValueDescriptorFlowLayoutPanel.Name = "_stateValueDescriptorFlowLayoutPanel";
            this._stateValueDescriptorFlowLayoutPanel.Size = new System.Drawing.Size(508, 325);
            this._stateValueDescriptorFlowLayoutPanel.TabIndex = 5;
            // 
            // _mainFlowLayoutPanel
            // 
            this._mainFlowLayoutPanel.Controls.Add(this._cancelSimpleButton);
            this._mainFlowLayoutPanel.Controls.Add(this._okSimpleButton);
            this._mainFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._mainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._mainFlowLayoutPanel.Location = new System.Drawing.Point(0, 344);
            this._mainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._mainFlowLayoutPanel.Name = "_mainFlowLayoutPanel";
            this._mainFlowLayoutPanel.Size = new System.Drawing.Size(508, 55);
            this._mainFlowLayoutPanel.TabIndex = 4;
            // 
            // _cancelSimpleButton
            // 
            this._cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelSimpleButton.Location = new System.Drawing.Point(386, 10);
            this._cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this._cancelSimpleButton.Name = "_cancelSimpleButton";
            this._cancelSimpleButton.Size = new System.Drawing.Size(112, 34);
            this._cancelSimpleButton.TabIndex = 0;
            this._cancelSimpleButton.Text = "Cancel";
            // 
            // _okSimpleButton
            // 
            this._okSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okSimpleButton.Location = new System.Drawing.Point(261, 10);
            this._okSimpleButton.Margin = new System.Windows.Forms.Padding(10);
            this._okSimpleButton.Name = "_okSimpleButton";
            this._okSimpleButton.Size = new System.Drawing.Size(112, 34);
            this._okSimpleButton.TabIndex = 1;
            this._okSimpleButton.Text = "OK";
            this._okSimpleButton.Click += new System.EventHandler(this.HandleOkClick);
            // 
            // StateValuesDescriptorsEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 399);
            this.Controls.Add(this._stateValueDescriptorFlowLayoutPanel);
            this.Controls.Add(this._mainFlowLayoutPanel);
            this.Controls.Add(this._label);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("StateValuesDescriptorsEditorForm.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "StateValuesDescriptorsEditorForm";
            this.Text = "Edit State Value";
            this.Load += new System.EventHandler(this.OnNavigationPropertyEditorFormLoad);
            this._mainFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _label;
        private System.Windows.Forms.FlowLayoutPanel _stateValueDescriptorFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel _mainFlowLayoutPanel;
        private Nevron.UI.WinForm.Controls.NButton _btnOK;
        private Nevron.UI.WinForm.Controls.NButton _btnCancel;
        private DevExpress.XtraEditors.SimpleButton _cancelSimpleButton;
        private DevExpress.XtraEditors.SimpleButton _okSimpleButton;
    }
}
