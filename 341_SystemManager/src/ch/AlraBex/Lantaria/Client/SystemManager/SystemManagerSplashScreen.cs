/*
 * Splash screen for the SystemManager client. It passes the product name from the resources to the
 * Lantaria base splash screen and sizes itself to a 512 by 384 form that scales by font.
 */
using System.ComponentModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Splashscreen;

namespace ch.AlraBex.Lantaria.Client.SystemManager
{
    public class SystemManagerSplashScreen : LantariaSplashScreen
    {
        #region Constructor

        public SystemManagerSplashScreen() : base(Properties.Resources.Application_ProductName)
        {

            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the components container only when it has been assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods
        
        private void InitializeComponent()
        {

            SuspendLayout();

            # region form parameters...
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(512, 384);
            Location = new System.Drawing.Point(0, 0);
            Name = "SystemManagerSplashScreen";
            Text = @"SystemManager Splash Screen";
            ResumeLayout(false);
            # endregion
        }

        #endregion

        #region Fields

        private IContainer components;

        #endregion
    }
}
