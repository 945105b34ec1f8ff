using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   /// <summary>
   /// Lantaria tree node check cancel event arguments.
   /// </summary>
   public class TreeNodeCheckCancelEventArgs : System.ComponentModel.CancelEventArgs
   {
      /// <summary>
      /// Indeterminate until a handler sets a concrete state.
      /// </summary>
      private CheckState m_selectedCheckState = CheckState.Indeterminate;

      /// <summary>
      /// Gets and sets the lantaria tree node check cancel event argument's item.
      /// </summary>
      public LantariaTreeListNodeContextMenuCheckboxSubItem Item
      {
         get { return m_item; }
         set { m_item = value; }
      }
      /// <summary>
      /// Gets and sets the lantaria tree node check cancel event argument's selected check state.
      /// </summary>
      public CheckState SelectedCheckState
      {
         get { return m_selectedCheckState; }
         set { m_selectedCheckState = value; }
      }

      private LantariaTreeListNodeContextMenuCheckboxSubItem m_item;

      /// <summary>
      /// Lantaria tree node check cancel event argument constructotr.
      /// </summary>
      /// <param name="cancel">if set to <c>true</c> [cancel].</param>
      /// <param name="item">The item.</param>
      public TreeNodeCheckCancelEventArgs(bool cancel, LantariaTreeListNodeContextMenuCheckboxSubItem item) : base(cancel)
      {
         // Cancel starts as the given value; handlers set it to true to veto the check change.
         m_item = item;
      }

      /// <summary>
      /// Lantaria tree node check cancel event argumentconstructor.
      /// </summary>
      /// <param name="item">The item.</param>
      public TreeNodeCheckCancelEventArgs(LantariaTreeListNodeContextMenuCheckboxSubItem item)
      {
         // Cancel starts as false.
         m_item = item;
      }
   }
}
