/*
 * Lets a list box item act as a one-way binding target: the bound value's ToString becomes the
 * item text, and null or unbinding clears it.
 */
using System;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaListBoxItem : NListBoxItem, IBindable
   {
      #region Constructors

      public LantariaListBoxItem()
      {
      }

      #endregion

      #region IBindable Members

      event BindableValueChangedHandler IBindable.ValueChanged
      {
          // Handlers are dropped, so the item never reports changes back to the binding.
          add { }
          remove { }
      }

      object IBindable.Value
      {
          set
          {
              this.Text = value != null ? value.ToString() : string.Empty;
          }
      }

      void IBindable.NotifyType(Type type)
      {
          
      }

      void IBindable.OnUnbind()
      {
          this.Text = string.Empty;
      }

      #endregion
   }
}
