using System;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class MimicSplashScreen : ch.AlraBex.Lantaria.Splashscreen.LantariaSplashScreen
    {
        private System.ComponentModel.IContainer components = null;

        public MimicSplashScreen()
        {
            InitializeComponent();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 384);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MimicSplashScreen";
            this.Text = "Mimic Splash Screen";
            this.ResumeLayout(false);
        }
    }
}
