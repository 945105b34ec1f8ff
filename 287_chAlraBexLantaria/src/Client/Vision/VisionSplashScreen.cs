using System.ComponentModel;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    /// <summary>
    /// Splashscreen for vision
    /// </summary>
    public class VisionSplashScreen : ch.AlraBex.Lantaria.Splashscreen.LantariaSplashScreen
    {
        private IContainer components;

        /// <summary>
        /// Constructor of VisionSplashScreen
        /// </summary>
        public VisionSplashScreen()
            : base(Properties.Resources.Application_ProductName)
        {
            // Builds the fixed 512 by 384 topmost window on top of the base splash screen, which
            // receives the product name.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose, not from the
            // finalizer path.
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
            var visionSplashScreenResources = new System.ComponentModel.ComponentResourceManager(typeof(VisionSplashScreen));
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(512, 384);
            Name = "VisionSplashScreen";
            Text = "AlraBex Vision";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
