/*
 * Draws 1-pixel black lines on chosen sides of a borderless panel and pads each chosen side by 1
 * pixel so child controls leave those lines visible. Setting BorderSides recomputes the padding.
 * OnPaddingChanged reapplies it, so padding set from elsewhere is replaced while BorderStyle is
 * None. OnPaint draws the lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaPanel : Panel
   {
      private BorderSide m_borderSides;

      private System.ComponentModel.IContainer components;

      public BorderSide BorderSides
      {
         get { return m_borderSides; }
         set 
         { 
            m_borderSides = value;
            SetDefaultPadding();
         }
      }

      /// <summary>
      /// Worked example: BorderSides with Top and Left set gives Padding(1, 1, 0, 0). With any
      /// BorderStyle other than None the padding is left untouched.
      /// </summary>
      private void SetDefaultPadding()
      {
         if (BorderStyle == BorderStyle.None)
         {
            int pl = 0;
            int pr = 0;
            int pt = 0;
            int pb = 0;

            if ((m_borderSides & BorderSide.Top) != 0)
            {
               pt = 1;
            }
            if ((m_borderSides & BorderSide.Bottom) != 0)
            {
               pb = 1;
            }
            if ((m_borderSides & BorderSide.Left) != 0)
            {
               pl = 1;
            }
            if ((m_borderSides & BorderSide.Right) != 0)
            {
               pr = 1;
            }

            // Changing Padding runs OnPaddingChanged, which calls back here; the second pass
            // computes the same padding.
            this.Padding = new Padding(pl, pt, pr, pb);
         }
      }

      protected override void OnPaddingChanged(EventArgs e)
      {
         SetDefaultPadding();
         base.OnPaddingChanged(e);
      }

      public LantariaPanel()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
      }

      protected override void OnPaint(PaintEventArgs pe)
      {
         Graphics g = pe.Graphics;

         base.OnPaint(pe);

         // Force default old style
         if (BorderStyle == BorderStyle.None)
         {
            if ((m_borderSides & BorderSide.Top) != 0)
            {
               g.DrawLine(Pens.Black, new Point(0, 0), new Point(Width, 0));
            }
            if ((m_borderSides & BorderSide.Bottom) != 0)
            {
               // Bottom and right lines sit at Height - 1 and Width - 1 so they stay inside the
               // client area, for example y = 49 on a panel 50 pixels high.
               g.DrawLine(Pens.Black, new Point(0, Height - 1), new Point(Width, Height - 1));
            }
            if ((m_borderSides & BorderSide.Left) != 0)
            {
               g.DrawLine(Pens.Black, new Point(0, 0), new Point(0, Height));
            }
            if ((m_borderSides & BorderSide.Right) != 0)
            {
               g.DrawLine(Pens.Black, new Point(Width - 1, 0), new Point(Width - 1, Height));
            }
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
         components = new System.ComponentModel.Container();
      }
   }
}
