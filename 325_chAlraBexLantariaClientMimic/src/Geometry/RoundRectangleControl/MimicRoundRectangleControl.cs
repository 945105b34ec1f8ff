/*
 * Rounded-rectangle shape control. It builds a closed path from four 90-degree corner arcs and
 * fills it with Color. When a border style is set, the path is inset by half the border width and
 * stroked with BorderColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.RoundRectangleControl
{
    [Serializable]
    public class MimicRoundRectangleControl : MimicGeometricalShape
    {
        private IContainer components;

        public MimicRoundRectangleControl()
        {
            InitializeComponent();
            BorderStyle = BorderStyle.None;
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            Graphics graphics = args.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The corner arc diameter is at least 30 pixels and grows with the border: BorderWidth
            // 10 gives 30, and BorderWidth 20 gives 40.
            int diameter = Math.Max(30, 2 * BorderWidth);

            // The dash style below is a direct cast from the border style enum, so it relies on
            // that enum's values lining up with DashStyle's.
            if (BorderLineStyle != MimicGeometryComponentBorderStyle.None)
            {
                // Half the pen width as a float, so the centered stroke stays inside the control
                // even for odd widths.
                float inset = (float) BorderWidth / 2;
                using (GraphicsPath path = new GraphicsPath())
                {
                    //Create a rounded rectangle 
                    path.AddArc(inset, inset, diameter, diameter, 180, 90);
                    // Corners are added clockwise from top-left, starting at 180, 270, 0 and 90
                    // degrees. The -1 keeps the right and bottom arcs within Width-1 and Height-1.
                    path.AddArc(Width - inset - diameter - 1, inset, diameter, diameter, 270, 90);
                    path.AddArc(Width - inset - diameter - 1, Height - inset - diameter - 1, diameter, diameter, 0, 90);
                    path.AddArc(inset, Height - inset - diameter - 1, diameter, diameter, 90, 90);
                    // Closes the outline with a line up the left edge, from above the bottom-left
                    // arc to just below the middle of the top-left arc.
                    path.AddLine(inset, Height - inset - diameter, inset, inset + (int) (diameter/2d) - 1);

                    using (SolidBrush brush = new SolidBrush(Color))
                    using (Pen pen = new Pen(BorderColor, BorderWidth) {DashStyle = (DashStyle)BorderLineStyle})
                    {
                        // Fill first, then the stroke, so the border is painted over the fill's
                        // edge.
                        graphics.FillPath(brush, path);
                        graphics.DrawPath(pen, path); //Draw the rounded rectangle
                    }

                    path.Dispose();
                }
            }
            else
            {
                // Without a border, the same shape is built on the control's edges and only
                // filled.
                using (GraphicsPath path = new GraphicsPath())
                {
                    //Create a rounded rectangle 
                    path.AddArc(0, 0, diameter, diameter, 180, 90);
                    path.AddArc(Width - diameter - 1, 0, diameter, diameter, 270, 90);
                    path.AddArc(Width - diameter - 1, Height - diameter - 1, diameter, diameter, 0, 90);
                    path.AddArc(0, Height - diameter - 1, diameter, diameter, 90, 90);
                    path.AddLine(0, Height - diameter, 0, diameter / 2 - 1);

                    using (SolidBrush brush = new SolidBrush(Color))
                    {
                        graphics.FillPath(brush, path);
                    }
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
            // MimicRoundRectangleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "MimicRoundRectangleControl";
            this.Size = new Size(228, 250);
            this.ResumeLayout(false);

        }
    }
}
