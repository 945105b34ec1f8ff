using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// This class implements an extended <see cref="Panel"/>.
    /// </summary>
    public sealed class PanelExtension : Panel
    {
        #region Fields

        /// <summary>
        /// The image is only referenced, never copied or disposed, so the caller keeps ownership
        /// and must keep it alive while the panel can paint.
        /// </summary>
        private Image m_backgroundImage;
        private int m_horiztonalMargin;
        private int m_verticalMargin;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelExtension"/> class.
        /// </summary>
        public PanelExtension() : base()
        {
            // Double buffering plus ResizeRedraw repaint the whole client area on every resize.
            // Without them the image anchored to the bottom-right corner would leave stale copies
            // behind while resizing.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Specifies the background of the panel.
        /// </summary>
        /// <param name="backgroundImage">Specifies the background image.</param>
        /// <param name="horizontalMargin">Specifies the horizontal margin.</param>
        /// <param name="verticalMargin">Specifies the vertical margin.</param>
        public void SetBackground(Image backgroundImage, int horizontalMargin, int verticalMargin)
        {
            m_backgroundImage = backgroundImage;
            m_horiztonalMargin = horizontalMargin;
            m_verticalMargin = verticalMargin;
            // Invalidate is needed because a new image or margin only takes effect on the next
            // background paint.
            Invalidate();
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Paints the background of the panel.
        /// </summary>
        /// <param name="e">Specifies the event agruments to paint the background.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (m_backgroundImage != null)
            {
                // The image is anchored to the bottom-right corner, inset by the margins. For
                // example, a 400x300 client area, a 64x32 image and margins 10 and 5 give a
                // top-left of (326, 263). If the panel is smaller than the image plus margins, the
                // coordinates go negative and the image is clipped.
                Rectangle r = new Rectangle(ClientSize.Width - (m_backgroundImage.Width + m_horiztonalMargin),
                    ClientSize.Height - (m_backgroundImage.Height + m_verticalMargin), m_backgroundImage.Width,
                    m_backgroundImage.Height);
                e.Graphics.DrawImage(m_backgroundImage, r);
            }
        }

        #endregion
    }
}
