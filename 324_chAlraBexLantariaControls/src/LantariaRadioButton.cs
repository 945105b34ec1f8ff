/*
 * Binds a radio button to one value kept in Tag. The button is checked when the bound value equals
 * Tag and unchecked otherwise, and it reports Tag when it becomes checked.
 */
using System;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaRadioButton : NRadioButton, IBindable
   {
      #region IBindable Members

      public event BindableValueChangedHandler ValueChanged;

      object IBindable.Value
      {
          set
          {
             if (value.Equals(Tag))
             {
                   // Checked is written only when it differs, so no needless CheckedChanged is
                   // raised.
                   if (!Checked)
                   {
                      Checked = true;
                   }
             }
             else
             {
                if (Checked)
                {
                   Checked = false;
                }
             }
          }
      }

      void IBindable.NotifyType(Type type)
      {
          
      }

      void IBindable.OnUnbind()
      {

      }

      #endregion

      protected override void OnCheckedChanged(EventArgs e)
      {
         base.OnCheckedChanged(e);

         // Only the button becoming checked raises ValueChanged; the one being unchecked stays
         // silent.
         if (Checked && ValueChanged != null)
         {
            ValueChanged(this, new BindableValueChangedArgs(Tag));
         }
      }
   }
}
