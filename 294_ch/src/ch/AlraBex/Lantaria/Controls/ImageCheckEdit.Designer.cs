namespace ch.AlraBex.Lantaria.Controls
{
    partial class ImageCheckEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_chkImageEdit = new DevExpress.XtraEditors.CheckEdit();
            this.m_lblImage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkImageEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chkImageEdit
            // 
            this.m_chkImageEdit.EditValue = true;
            this.m_chkImageEdit.Location = new System.Drawing.Point(-2, 3);
            this.m_chkImageEdit.Name = "m_chkImageEdit";
            this.m_chkImageEdit.Properties.Caption = "";
            this.m_chkImageEdit.Size = new System.Drawing.Size(18, 19);
            this.m_chkImageEdit.TabIndex = 3;
            this.m_chkImageEdit.CheckedChanged += new System.EventHandler(this.OnImageEditCheckedChanged);
            // 
            // m_lblImage
            // 
            this.m_lblImage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_lblImage.Location = new System.Drawing.Point(16, 6);
            this.m_lblImage.Name = "m_lblImage";
            this.m_lblImage.Size = new System.Drawing.Size(47, 13);
            this.m_lblImage.TabIndex = 2;
            this.m_lblImage.Text = "m_lblImage";
            this.m_lblImage.Click += new System.EventHandler(this.OnImageLabelClick);
            // 
            // ImageCheckEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_chkImageEdit);
            this.Controls.Add(this.m_lblImage);
            this.Name = "ImageCheckEdit";
            this.Size = new System.Drawing.Size(89, 25);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkImageEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit m_chkImageEdit;
        private DevExpress.XtraEditors.LabelControl m_lblImage;
    }
}
