/*
 * A splitter that can be locked: while Sizable is false, mouse moves show a "no" cursor and skip
 * the base handling; otherwise the cursor matches the orientation.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaSplitter : NSplitter
   {
      #region Private Members

      private bool m_sizable = true;

      #endregion

      #region Public Properties

      /// <summary>
      /// Gets or sets a value indicating if splitter can be moved.
      /// </summary>
      public bool Sizable
      {
         get { return m_sizable; }
         set { m_sizable = value; }
      }

      #endregion

      #region Protected Methods

      protected override void OnMouseMove(MouseEventArgs e)
      {
         if (m_sizable)
         {
            // The cursor is reassigned only when it differs, so repeated mouse moves leave it
            // alone.
            if (Orientation == Orientation.Vertical && Cursor != Cursors.VSplit)
            {
               Cursor = Cursors.VSplit;
            }
            else if (Orientation == Orientation.Horizontal && Cursor != Cursors.HSplit)
            {
               Cursor = Cursors.HSplit;
            }
            base.OnMouseMove(e);
         }
         else
         {
            Cursor = Cursors.No;
         }
      }
      #endregion
   }
}
