using System;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   /// <summary>
   /// LantariaListNodeCheckBoxSubItem
   /// </summary>
   public class LantariaListNodeCheckBoxSubItem : LantariaTreeListSubItem
   {
      private NCheckBox m_checkBox = null;

      /// <summary>
      /// Occurs when the check state of the check box changes.
      /// </summary>
      public event EventHandler<EventArgs<bool>> CheckChanged;

      /// <summary>
      /// Gets and sets whether the text of the check box is displayed.
      /// </summary>
      public bool TextVisible
      {
         get; set;
      }

      /// <summary>
      /// Gets and sets the Checked in the check box. 
      /// </summary>
      public bool Checked
      {
         get
         {
            // Throws NullReferenceException before InitEditingControl or after
            // DestroyEditingControl, unlike Text, Enabled and Visible.
            return m_checkBox.Checked;
         }
         set
         {
            m_checkBox.Checked = value;
         }
      }

      /// <summary>
      /// Gets and sets the Text block. 
      /// </summary>
      public string Text
      {
         get
         {
            if(m_checkBox == null)
               return string.Empty;

            return m_checkBox.Text;
         }
         set
         {
            if(m_checkBox != null)
               m_checkBox.Text = value;
         }
      }

      public bool Enabled
      {
         get
         {
            return m_checkBox != null && m_checkBox.Enabled;
         }
         set
         {
            if(m_checkBox != null)
               m_checkBox.Enabled = value;
         }
      }

      public bool Visible
      {
         get
         {
            return m_checkBox != null && m_checkBox.Visible;
         }
         set
         {
            if(m_checkBox != null)
               m_checkBox.Visible = value;
         }
      }

      /// <summary>
      /// Overrides PrePaint.
      /// </summary>
      /// <param name="context">NTreeListPaintContext.</param>
      public override void PrePaint(NTreeListPaintContext context)
      {
         CallToTreeListNodePrePaint(context);

         if (m_checkBox != null && !m_checkBox.IsDisposed)
         {
            if (Owner != null && Owner.TreeView != null)
            {
               if (!TextVisible)
               {
                  // Without text only the box glyph is shown, a fixed 14 by 14 square.
                  m_checkBox.Size = new System.Drawing.Size(14, 14);
               }
               else
               {
                  // With text the box fills the cell minus padding and margins, plus 2 pixels each
                  // way.
                  m_checkBox.Size = new System.Drawing.Size(ViewBounds.Width - Padding.Width - m_checkBox.Margin.Horizontal + 2,
                                                            ViewBounds.Height - Padding.Height - m_checkBox.Margin.Vertical + 2);
               }

               var treeView = Owner.TreeView;
               if (!treeView.Controls.Contains(m_checkBox))
               {
                  // The check box is added to the tree view lazily on first paint, since only then
                  // is the owner's tree view known.
                  treeView.Controls.Add(m_checkBox);
               }

               var pt = ViewBounds.Center.ToPoint();
               // Centres the control on the cell: a 14-wide box in a cell centred at x 100 goes to
               // x 93.
               var location = new System.Drawing.Point(pt.X - m_checkBox.Size.Width / 2, pt.Y - m_checkBox.Size.Height / 2);

               if (m_checkBox.Location != location)
                  m_checkBox.Location = location;
            }
         }
         if (EditingControl != null)
         {
            bool showEditingControl = true;

            //set visibility
            if (Column != null && Column.Header != null)
            {
               // Hidden while it sits under the column header or a group-by row, so a hosted
               // control that does not scroll with the painting does not cover them.
               showEditingControl &= !Column.Header.HitTest(new NPoint(EditingControl.Location));
            }

            if (Owner != null && Owner.Parent is NTreeListGroupByNode)
            {
               NTreeListGroupByNode parent = Owner.Parent as NTreeListGroupByNode;
               showEditingControl &= !parent.HitTest(new NPoint(EditingControl.Location));
            }

            bool showFromOwner = Owner != null && Owner.Visible;

            bool visible = showFromOwner && showEditingControl;
            if (!EditingControl.IsDisposed && EditingControl.Visible != visible)
            {
               EditingControl.Visible = visible;
            }
         }
      }

      /// <summary>
      /// Retrives GetValue.
      /// </summary>
      /// <returns>object.</returns>
      public override object GetValue()
      {
         // Same null precondition as Checked.
         return m_checkBox.Checked;
      }

      /// <summary>
      /// Destroy EditingControl.
      /// </summary>
      public override void DestroyEditingControl()
      {
         if (m_checkBox != null)
         {
            m_checkBox.CheckedChanged -= OnCheckBoxCheckChanged;
            // The check box is unhooked and dropped but not disposed here, and it is not removed
            // from the tree view's controls.
            m_checkBox = null;
         }

         base.DestroyEditingControl();
      }

      /// <summary>
      /// Set Check state.
      /// </summary>
      /// <param name="checkState">Boolean value of checkstate.</param>
      public virtual void SetCheck(bool checkState)
      {
         Checked = checkState;
      }

      /// <summary>
      /// Initialize EditingControl.
      /// </summary>
      protected override void InitEditingControl()
      {
         if (m_checkBox == null)
         {
            m_checkBox = new NCheckBox() { TransparentBackground = true };
            m_checkBox.ButtonProperties.BorderOffset = 0;

            m_checkBox.CheckedChanged += OnCheckBoxCheckChanged;

            EditingControl = m_checkBox;
         }
      }

      /// <summary>
      /// Hook for subclasses, run before CheckChanged is raised.
      /// </summary>
      protected virtual void ProcessOnCheckStateChanged()
      {
      }

      /// <summary>
      /// Set RawData object. 
      /// </summary>
      /// <param name="value">Object value.</param>
      protected override void SetRawData(object value)
      {
         base.SetRawData(value);

         bool checkState;
         // Only values whose text parses as a boolean update the box; anything else leaves the
         // check state as it was.
         if (value != null && bool.TryParse(value.ToString(), out checkState))
         {
            m_checkBox.Checked = checkState;
         }
      }

      /// <summary>
      /// Compare to another item.
      /// Default items with the same string value are always equal, but a subclass might compare to another datasource.
      /// </summary>
      /// <param name="item">The item to compare to.</param>
      /// <param name="ascending">true if a descending sort should be applied.</param>
      /// <returns>A negative value (this less that item), zero, or positive value (this greater than item).</returns>
      protected override int CompareCore(NTreeListNodeSubItem item, bool ascending)
      {
         LantariaListNodeCheckBoxSubItem booleanSubitem = item as LantariaListNodeCheckBoxSubItem;
         if (booleanSubitem != null)
         {
            // false sorts before true in ascending order.
            int retValue = Checked.CompareTo(booleanSubitem.Checked);
            if (!ascending)
            {
               retValue *= -1;
            }

            return retValue;
         }

         return base.CompareCore(item, ascending);
      }

      /// <summary>
      /// OnCheckBoxCheckChanged.
      /// </summary>
      /// <param name="sender">object.</param>
      /// <param name="e">EventArgs.</param>
      private void OnCheckBoxCheckChanged(object sender, EventArgs e)
      {
         ProcessOnCheckStateChanged();

         if (CheckChanged != null)
         {
            bool check = m_checkBox.Checked;
            // The sender is the owning node, not this sub item or the check box.
            CheckChanged(Owner, new EventArgs<bool>(check));
         }
      }
   }
}
