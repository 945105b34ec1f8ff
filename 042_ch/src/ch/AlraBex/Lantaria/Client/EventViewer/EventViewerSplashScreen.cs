using System;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    /// <summary>
    /// Class that implements a splash screen class for the EventViewer application.
    /// </summary>
    public class EventViewerSplashScreen : ch.AlraBex.Lantaria.Splashscreen.LantariaSplashScreen
    {
        #region Private properties

        #region Field(s)
        private System.ComponentModel.IContainer components = null;

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of class EventViewerSplashScreen.
        /// </summary>
        public EventViewerSplashScreen()
            : base(Properties.Resources.Application_ProductName)
        {
            InitializeComponent();
        }

        #endregion

        #region IDisposable override

        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing">Whether the we are in a "disposing" phase.</param>
        protected override void Dispose(Boolean disposing)
        {
            // Managed components are released only on explicit disposal; from a finalizer they may
            // already be collected.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always chain to the base so its own resources are released, even when components is
            // null.
            base.Dispose(disposing);
        }

        #endregion

        #region Private method(s)

        /// <summary>
        /// Init the graphical components of the object.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EventViewerSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 384);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EventViewerSplashScreen";
            this.Text = "EventViewer Splash Screen";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
