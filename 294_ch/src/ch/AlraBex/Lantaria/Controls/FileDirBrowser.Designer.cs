namespace ch.AlraBex.Lantaria.Controls
{
    partial class FileDirBrowser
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
            this.m_buttonEditSelect = new DevExpress.XtraEditors.ButtonEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_buttonEditSelect.Properties ) ).BeginInit();
            this.SuspendLayout();
            this.m_buttonEditSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_buttonEditSelect.Location = new System.Drawing.Point( 0, 0 );
            this.m_buttonEditSelect.Name = "m_buttonEditSelect";
            this.m_buttonEditSelect.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( )} );
            this.m_buttonEditSelect.Properties.ReadOnly = true;
            this.m_buttonEditSelect.Size = new System.Drawing.Size( 560, 20 );
            this.m_buttonEditSelect.TabIndex = 5;
            this.m_buttonEditSelect.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.OnButtonBrowseClick );
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_buttonEditSelect );
            this.Name = "FileDirBrowser";
            this.Size = new System.Drawing.Size( 560, 20 );
            ( (System.ComponentModel.ISupportInitialize)( this.m_buttonEditSelect.Properties ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit m_buttonEditSelect;
    }
}
