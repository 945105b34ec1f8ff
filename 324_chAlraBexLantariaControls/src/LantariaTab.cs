/*
 * A tab that can be bound only to strings. A string value becomes its text and asks the owning
 * strip to refresh, null clears the text, and any other value type throws NotSupportedException.
 * The interface's change event ignores handlers, so the binding is one-way.
 */
using System;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaTab : NTab, IBindable
   {
      /// <summary>
      /// Null while the tab is not in an LantariaTabStrip. In that case text changes do not refresh a
      /// strip.
      /// </summary>
      internal LantariaTabStrip Owner { get; set; }

      #region Constructors

      public LantariaTab(string text, string tooltipText, int imageIndex)
         : base(text, tooltipText, imageIndex)
      {
      }

      public LantariaTab()
         : base()
      {
      }

      #endregion

      #region IBindable Members

      event BindableValueChangedHandler IBindable.ValueChanged
      {
         add { }
         remove { }
      }

      object IBindable.Value
      {
         set
         {
            if (value != null)
            {
               if (value is string)
               {
                  Text = (string)value;
                  if (Owner != null)
                  {
                     // The strip is refreshed only when the tab belongs to one; a standalone tab
                     // just changes its text.
                     Owner.UpdateTabs();
                  }
               }
               else
               {
                  throw new NotSupportedException
                      (
                         "LantariaTab only supports string bindings"
                      );
               }
            }
            else
            {
               Text = string.Empty;
            }
         }
      }

      void IBindable.NotifyType(Type type)
      {
         // The check is for the exact type string, not for types assignable to it.
         if (!typeof(string).Equals(type))
         {
            throw new NotSupportedException
            (
               string.Format
               (
                  "LantariaTab only supports string binding. Attempt to bind type {0}",
                  type
               )
            );
         }
      }

      void IBindable.OnUnbind()
      {
         Text = string.Empty;
      }

      #endregion
   }
}
