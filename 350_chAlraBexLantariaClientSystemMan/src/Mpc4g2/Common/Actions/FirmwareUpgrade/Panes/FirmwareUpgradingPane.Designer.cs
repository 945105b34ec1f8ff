namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade.Panes
{
    internal partial class FirmwareUpgradingPane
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
            this._mopcProgress = new Lantaria.Controls.MultipleOperationProgressControl();
            SuspendLayout();
            // 
            // _mopcProgress
            // 
            this._mopcProgress.AutoSize = true;
            this._mopcProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mopcProgress.Location = new System.Drawing.Point(0, 0);
            this._mopcProgress.Name = "_mopcProgress";
            var vInformation = new OperationInfo(FirmwareUpgradeResources.ProgessBar_UpgradingDevice, true);
            vInformation.CurrentStatus = OperationStatus.Waiting;
            var vInformation2 = new OperationInfo(FirmwareUpgradeResources.ProgessBar_WaitingOnReconnection, true);
            vInformation2.CurrentStatus = OperationStatus.Waiting;
            this._mopcProgress.Operations = new OperationInfo[] { vInformation, vInformation2 };
            this._mopcProgress.Size = new System.Drawing.Size(540, 300);
            this._mopcProgress.TabIndex = 0;
            // 
            // FirmwareUpgradingPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this._mopcProgress);
            LongDescriptionText = FirmwareUpgradeResources.UpgradingDeviceInformation;
            Name = "FirmwareUpgradingPane";
            ShortDescriptionText = FirmwareUpgradeResources.UpgradingDeviceTitle;
            Title = FirmwareUpgradeResources.UpgradingDeviceTitle;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Lantaria.Controls.MultipleOperationProgressControl _mopcProgress;
    }
}
