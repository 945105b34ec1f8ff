/*
 * Rectangle shape control. It fills the whole control with Color, and when a border style is set
 * it draws a BorderColor outline of BorderWidth inside the edges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.RectangleControl
{
    [Serializable]
    public class MimicRectangleControl : MimicGeometricalShape
    {
        private IContainer components;

        public MimicRectangleControl()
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
                // The pen stroke is centered on the rectangle, so it is inset by half the width.
                // Example: BorderWidth 6 gives inset 3 and a size of Width-6 by Height-6; an odd
                // width such as 5 gives inset 2 through integer division.
                int inset = BorderWidth / 2;
                Rectangle rect1 = new Rectangle(inset, inset, Width - BorderWidth, Height - BorderWidth);
                
                using (SolidBrush brush = new SolidBrush(Color))
                using (Pen pen = new Pen(BorderColor, BorderWidth) {DashStyle = (DashStyle)BorderLineStyle})
                {
                    // The fill covers the full control first; the outline is painted over its
                    // edge.
                    graphics.FillRectangle(brush, rect);
                    graphics.DrawRectangle(pen, rect1);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(Color))
                {
                    graphics.FillRectangle(brush, rect);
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
            // MimicRectangleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "MimicRectangleControl";
            this.Size = new Size(228, 250);
            this.ResumeLayout(false);

        }
    }
}
