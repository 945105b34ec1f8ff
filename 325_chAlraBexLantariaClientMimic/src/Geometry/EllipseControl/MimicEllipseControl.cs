/*
 * Ellipse shape control. It fills an ellipse spanning the whole control with Color, and when a
 * border style is set it outlines it with BorderColor at BorderWidth. The area outside the ellipse
 * is left unpainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.EllipseControl
{
    [Serializable]
    public class MimicEllipseControl : MimicGeometricalShape
    {
        private IContainer components;

        public MimicEllipseControl()
        {
            InitializeComponent();
            BorderStyle = BorderStyle.None;
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            Graphics graphics = args.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, Width, Height);

            // The dash style is a direct cast from the border style enum, so it relies on that
            // enum's values lining up with DashStyle's.
            if (BorderLineStyle != MimicGeometryComponentBorderStyle.None)
            {
                // The outline is inset by half the pen width, because the pen stroke is centered
                // on the path. Example: Width 100 and BorderWidth 4 give (2,2,96,96), so the
                // stroke spans 0 to 100 and stays inside the control.
                Rectangle rect1 = new Rectangle(BorderWidth / 2, BorderWidth / 2, Width - BorderWidth, Height - BorderWidth);
                using (SolidBrush brush = new SolidBrush(Color))
                using (Pen pen = new Pen(BorderColor, BorderWidth) {DashStyle = (DashStyle)BorderLineStyle})
                {
                    graphics.FillEllipse(brush, rect);
                    graphics.DrawEllipse(pen, rect1);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(Color))
                {
                    graphics.FillEllipse(brush, rect);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets no border shape here; the constructor sets BorderStyle.None afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MimicEllipseControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "MimicEllipseControl";
            this.Size = new Size(228, 250);
            this.ResumeLayout(false);

        }
    }
}
