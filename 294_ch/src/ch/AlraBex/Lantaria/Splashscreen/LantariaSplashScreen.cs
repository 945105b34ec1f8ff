using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraSplashScreen;

namespace ch.AlraBex.Lantaria.Splashscreen
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    ///     Splash screen used when the application is starting.
    /// </summary>
    public class LantariaSplashScreen : SplashScreen
    {
        private const int PRODUCT_NAME_FONT_SIZE = 27;

        /// <summary>
        /// Y coordinate of the product name's top-left corner, in image pixels.
        /// </summary>
        private const int PRODUCT_NAME_TOP = 225;

        private const int VERSION_FONT_SIZE = 11;

        /// <summary>
        /// The info block starts this many pixels above the image bottom; for a 300-pixel-high
        /// image it starts at y = 260.
        /// </summary>
        private const int VERSION_TOP_OFFSET = 40;

        private const int TEXT_LEFT = 12;

        private readonly Color m_productNameColor;

        private System.ComponentModel.IContainer components;

        public LantariaSplashScreen()
        {
            // Colour used only for the product name; the info text is drawn in white.
            m_productNameColor = Color.FromArgb(238, 49, 36);
            InitializeComponent();
            // Centers the form on the working area; a 1920-wide area and a 500-wide form give x =
            // 710.
            Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
            TopLevel = true;
        }

        public LantariaSplashScreen(string productName)
            : this()
        {
            string version = string.Format(Resources.SplashScreen_Version, LantariaEnvironment.Instance.InformationalVersion);
            string info = string.Format("{0}{1}{2}", version, Environment.NewLine,
                string.Format(CommonResources.Application_Copyright,
                    DateTime.UtcNow.Year));

            using (Graphics g1 = Graphics.FromImage(SplashImage))
            {
                g1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g1.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g1.PixelOffsetMode = PixelOffsetMode.HighQuality;

                var drawBrush = new SolidBrush(m_productNameColor);
                // Keeps the form font's family and style and changes only the size, given in
                // points.
                var textFont = new Font(Font.FontFamily, PRODUCT_NAME_FONT_SIZE, Font.Style);

                g1.DrawString(productName, textFont, drawBrush, TEXT_LEFT, PRODUCT_NAME_TOP);
                drawBrush.Dispose();
                textFont.Dispose();

                // Only the product name is anti-aliased; the info text reverts to the system
                // default rendering.
                g1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                drawBrush = new SolidBrush(Color.White);
                textFont = new Font(Font.FontFamily, VERSION_FONT_SIZE, Font.Style);

                g1.DrawString(info, textFont, drawBrush,
                    TEXT_LEFT, SplashImage.Size.Height - VERSION_TOP_OFFSET);
                drawBrush.Dispose();
                textFont.Dispose();
                // Flushes pending drawing to the bitmap before the Graphics object is disposed.
                g1.Flush();
            }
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaSplashScreen));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LantariaSplashScreen";
            ShowMode = ShowMode.Form;
            SplashImage = Resources.SplashScreenBackground;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
