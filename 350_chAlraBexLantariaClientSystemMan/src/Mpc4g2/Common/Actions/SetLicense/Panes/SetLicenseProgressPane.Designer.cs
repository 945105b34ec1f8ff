namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense.Panes
{
    partial class SetLicenseProgressPane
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
        /// Component initialization as requested by the designer.
        /// </summary>
        private void InitializeComponent()
        {
            ch.AlraBex.Lantaria.OperationInfo operationInfo1 = new ch.AlraBex.Lantaria.OperationInfo("Setting Licence", true);
            this._mopcProgress = new ch.AlraBex.Lantaria.Controls.MultipleOperationProgressControl();
            this.SuspendLayout();
            // 
            // _mopcProgress
            // 
            this._mopcProgress.AutoSize = true;
            this._mopcProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mopcProgress.Location = new System.Drawing.Point(0, 0);
            this._mopcProgress.Name = "_mopcProgress";
            operationInfo1.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Waiting;
            this._mopcProgress.Operations = new ch.AlraBex.Lantaria.OperationInfo[] {
        operationInfo1};
            this._mopcProgress.Size = new System.Drawing.Size(540, 300);
            this._mopcProgress.TabIndex = 0;
            // 
            // SetLicenseProgressPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mopcProgress);
            this.LongDescriptionText = "The software license is currently being updated. Please wait until the operation " +
    "is complete.";
            this.Name = "SetLicenseProgressPane";
            this.ShortDescriptionText = "Setting licence in progress ...";
            this.Title = "Setting License";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ch.AlraBex.Lantaria.Controls.MultipleOperationProgressControl _mopcProgress;

    }
}
