using System.ComponentModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Splashscreen;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    public class ConfiguratorSplashScreen : LantariaSplashScreen
    {
        public ConfiguratorSplashScreen() : base(Properties.Resources.Application_ProductName)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(512, 384);
            Location = new System.Drawing.Point(0, 0);
            Name = "ConfiguratorSplashScreen";
            Text = "Configurator Splash Screen";
            ResumeLayout(false);
        }

        private IContainer components;
    }
}
