/*
 * Extends the navigation pane with events around state changes and hides the band button area when
 * the pane has at most one band.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Controls.Properties;
using Nevron.Drawing;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Controls
{
   [System.ComponentModel.ToolboxItem(true)]
   public class LantariaNavigationPane : NNavigationPane
   {
      /// <summary>
      /// Occurs when the pane state change
      /// </summary>
      public event EventHandler PaneStateChanged;

      public event EventHandler BeforePaneStateChanged;

      protected override Rectangle GetButtonContainerBounds()
      {
         if (Bands.Length > 1)
         {
            return base.GetButtonContainerBounds();
         }
         // With zero or one band the button area gets empty bounds.
         return Rectangle.Empty;
      }

      protected override void OnStateChanged()
      {
          // BeforePaneStateChanged fires before the base handling and PaneStateChanged after it,
          // so listeners can see the state on both sides of the change.
          if (this.BeforePaneStateChanged != null)
          {
              this.BeforePaneStateChanged(this, EventArgs.Empty);
          }
          base.OnStateChanged();
          if (this.PaneStateChanged != null)
          {
              this.PaneStateChanged(this, EventArgs.Empty);
          }
      }
  }
}
