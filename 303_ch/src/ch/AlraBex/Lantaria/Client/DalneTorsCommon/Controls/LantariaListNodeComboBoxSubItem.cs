using System;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   /// <summary>
   /// Class LantariaListNodeComboBoxSubItem.
   /// </summary>
   public class LantariaListNodeComboBoxSubItem : LantariaTreeListSubItem
   {
      private NComboBox m_comboBox = null;

      private Label m_label = new Label();
      
      /// <summary>
      /// Gets and sets UseLabelForSingleItem.
      /// </summary>
      public bool UseLabelForSingleItem
      {
         get;
         set;
      }

      /// <summary>
      /// Gets and sets ZeroItemsMessage.
      /// </summary>
      public string ZeroItemsMessage
      {
         get;
         set;
      }

      /// <summary>
      /// Gets and sets the Text in the combo box. Usefull when using the combo box as an editable
      /// </summary>
      public string Text
      {
         get
         {
            if (m_comboBox == null)
               return string.Empty;

            return m_comboBox.Text;
         }
         set
         {
            if (m_comboBox != null)
               m_comboBox.Text = value;
         }
      }

      /// <summary>
      /// Gets and sets the SelectedItem in the combo box.
      /// </summary>
      public object SelectedItem
      {
         get
         {
            // Returns an empty string, not null, when no combo box exists.
            if (m_comboBox == null)
               return string.Empty;

            return m_comboBox.SelectedItem;
         }
         set
         {
            if (m_comboBox != null)
               m_comboBox.SelectedItem = value;
         }
      }

      /// <summary>
      /// Gets and sets the SelectedIndex in the combo box. 
      /// </summary>
      public int SelectedIndex
      {
         get
         {
            if (m_comboBox == null)
               return -1;

            return m_comboBox.SelectedIndex;
         }
         set
         {
            if (m_comboBox != null)
               m_comboBox.SelectedIndex = value;
         }
      }
      
      /// <summary>
      /// Gets and sets the Items in the combo box. 
      /// </summary>
      public NListBoxItemCollection Items
      {
         get
         {
            if (m_comboBox == null)
               return null;

            return m_comboBox.Items;
         }
      }

      /// <summary>
      /// Gets and sets the Enabled in the combo box. 
      /// </summary>
      public bool Enabled
      {
         get
         {
            return m_comboBox != null && m_comboBox.Enabled;
         }
         set
         {
            if (m_comboBox != null)
               m_comboBox.Enabled = value;
         }
      }

      /// <summary>
      /// Gets and sets the Visible in the combo box. 
      /// </summary>
      public bool Visible
      {
         get
         {
            return m_comboBox != null && m_comboBox.Visible;
         }
         set
         {
            if (m_comboBox != null)
               m_comboBox.Visible = value;
         }
      }

      /// <summary>
      /// Prepainting the combo box inside the + node.
      /// </summary>
      /// <param name="context">NTreeListPaintContext.</param>
      public override void PrePaint(NTreeListPaintContext context)
      {
         CallToTreeListNodePrePaint(context);

         // Without a combo box (before InitEditingControl or after DestroyEditingControl) the
         // label branches are skipped.
         if (m_comboBox != null && m_comboBox.Items.Count == 0 && !string.IsNullOrEmpty(ZeroItemsMessage))
         {
            DisplayLabel(ZeroItemsMessage);
         }
         else if (m_comboBox != null && UseLabelForSingleItem && m_comboBox.Items.Count == 1)
         {
            // Switches EditingControl to the label; it is switched back to the combo box when
            // the item count changes later.
            DisplayLabel(m_comboBox.Items[0].Text);
         }
         else if (m_comboBox != null && !m_comboBox.IsDisposed && Owner != null && Owner.TreeView != null)
         {
            // The combo box gets 8 extra pixels each way, against 2 for the check box cell.
            m_comboBox.Size = new System.Drawing.Size(ViewBounds.Width - Padding.Width - m_comboBox.Margin.Horizontal + 8,
                                                      ViewBounds.Height - Padding.Height - m_comboBox.Margin.Vertical + 8);

            var treeView = Owner.TreeView;
            if (!treeView.Controls.Contains(m_comboBox))
            {
               treeView.Controls.Add(m_comboBox);
            }

            var pt = ViewBounds.Center.ToPoint();
            var location = new System.Drawing.Point(pt.X - m_comboBox.Size.Width / 2, pt.Y - m_comboBox.Size.Height / 2);

            if (m_comboBox.Location != location)
               m_comboBox.Location = location;

            m_comboBox.Visible = true;

            if (EditingControl != m_comboBox)
            {
               m_label.Visible = false;
               EditingControl = m_comboBox;
            }
         }
         else
         {
            // Without a usable combo box or tree view the visibility pass below is skipped.
            return;
         }

         if (EditingControl != null)
         {
            bool showEditingControl = true;

            //set visibility
            if (Column != null && Column.Header != null)
            {
               // Hidden while it sits under the column header or a group-by row, as in the check
               // box cell.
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
               EditingControl.Visible = visible;
         }
      }

      /// <summary>
      /// Destroy EditingControl.
      /// </summary>
      public override void DestroyEditingControl()
      {
         if (m_comboBox != null)
         {
            m_comboBox.SelectedIndexChanged -= OnSelectedIndexChanged;
            m_comboBox.Dispose();
            m_comboBox = null;

            // The label is disposed and nulled only together with the combo box.
            m_label.Dispose();
            m_label = null;
         }

         base.DestroyEditingControl();
      }

      public event EventHandler<EventArgs<object>> SelectedIndexChanged;

      /// <summary>
      /// Add a new item into the combo box.
      /// </summary>
      /// <param name="item">The item.</param>
      public void AddItem(Object item)
      {
         if (m_comboBox != null)
         {
            m_comboBox.Items.Add(item);
         }
      }

      /// <summary>
      /// Clear all items.
      /// </summary>
      public void ClearItems()
      {
         if (m_comboBox != null)
         {
            m_comboBox.Items.Clear();
         }
      }

      /// <summary>
      /// Initialize EditingControl.
      /// </summary>
      protected override void InitEditingControl()
      {
         if (m_comboBox == null)
         {
            m_comboBox = new NComboBox();
            m_label = new Label();
            m_comboBox.SelectedIndexChanged += OnSelectedIndexChanged;

            EditingControl = m_comboBox;

            // Resets UseLabelForSingleItem to false on each new creation, overriding any value set
            // before.
            UseLabelForSingleItem = false;
         }
      }

      /// <summary>
      /// OnSelectedIndexChanged.
      /// </summary>
      /// <param name="sender">Ojbect.</param>
      /// <param name="e">EventArgs.</param>
      private void OnSelectedIndexChanged(object sender, EventArgs e)
      {
         if (SelectedIndexChanged != null)
         {
            // The sender is the owning node; the argument carries the selected item, which may be
            // null.
            SelectedIndexChanged(Owner, new EventArgs<object>(m_comboBox.SelectedItem));
         }
      }

      /// <summary>
      /// DisplayLabel.
      /// </summary>
      /// <param name="labelValue">string.</param>
      private void DisplayLabel(string labelValue)
      {
         // Requires Owner and its tree view to be set; no null check is made here.
         var treeView = Owner.TreeView;
         m_label.Text = labelValue;

         if (!treeView.Controls.Contains(m_label))
         {
            treeView.Controls.Add(m_label);
         }
         m_label.Size = new System.Drawing.Size(ViewBounds.Width - Padding.Width - m_label.Margin.Horizontal, ViewBounds.Height - Padding.Height - m_label.Margin.Vertical);

         var pt = ViewBounds.Center.ToPoint();
         // One pixel lower than true centre.
         var location = new System.Drawing.Point(pt.X - m_label.Size.Width / 2, pt.Y - m_label.Height / 2 + 1);

         m_label.BackColor = System.Drawing.Color.Transparent;
         m_label.Location = location;

         // The combo box is hidden and the label becomes the EditingControl, so visibility
         // handling in PrePaint then applies to the label.
         m_comboBox.Visible = false;
         EditingControl = m_label;
      }
   }
}
