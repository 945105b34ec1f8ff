/*
 * Binds a set of radio buttons to a single value by pairing each button with a value by position.
 * The Value setter checks the buttons whose value equals the new value and unchecks the others,
 * raising one ValueChanged if anything moved. Clicks arrive through OnCheckedChanged and report
 * the value of the checked button. m_isUpdating silences that per-button handler while the setter
 * runs. Dispose detaches the handlers and empties the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaRadioButtonBindableGroup<TRadioButton, TValue> : IBindable, IDisposable
      where TRadioButton : RadioButton
   {
      #region Private Members

      private readonly Dictionary<TRadioButton, TValue> m_values;
      private bool m_isUpdating;

      #endregion

      #region Constructors

      public LantariaRadioButtonBindableGroup(IEnumerable<TRadioButton> radioButtons, IEnumerable<TValue> values)
      {
         TRadioButton[] rbArray = radioButtons.ToArray();
         TValue[] valuesArray = values.ToArray();
         if (rbArray.Length != valuesArray.Length)
         {
            throw new ArgumentException("The number of radioButtons must equal the number of values.");
         }

         m_values = new Dictionary<TRadioButton, TValue>(rbArray.Length);

         for (int i = 0; i < rbArray.Length; i++)
         {
            rbArray[i].CheckedChanged += OnCheckedChanged;
            // A button passed twice makes Dictionary.Add throw ArgumentException.
            m_values.Add(rbArray[i], valuesArray[i]);
         }
      }

      #endregion

      #region IBindable Members

      public event BindableValueChangedHandler ValueChanged;
     
      public TValue Value
      {
         get
         {
            // Returns the value of the first checked button in dictionary order, or
            // default(TValue) when none is checked.
            var radioButton = m_values.Keys.FirstOrDefault(rb => rb.Checked);
            if (radioButton != null)
            {
               return m_values[radioButton];
            }
            return default(TValue);
         }
         set
         {
            m_isUpdating = true;

            bool changed = false;

            var toChecked = m_values.Where(p => p.Key.Checked && !object.Equals(p.Value, value));

            // FirstOrDefault yields the default pair only when nothing matched; a found pair has a
            // non-null button, so this tests whether any button needs changing. Example with {A:1,
            // B:2} and A checked: setting 2 unchecks A, checks B and raises ValueChanged with 2,
            // while setting 1 changes nothing and raises no event.
            if (!object.Equals(toChecked.FirstOrDefault(), default(KeyValuePair<TRadioButton, TValue>)))
            {
               toChecked.ForEach(p => p.Key.Checked = false);
               changed = true;
            }

            var toUnchecked = m_values.Where(p => !p.Key.Checked && object.Equals(p.Value, value));

            if (!object.Equals(toUnchecked.FirstOrDefault(), default(KeyValuePair<TRadioButton, TValue>)))
            {
               toUnchecked.ForEach(p => p.Key.Checked = true);
               changed = true;
            }

            if (changed && ValueChanged != null)
            {
               ValueChanged(this, new BindableValueChangedArgs(value));
            }

            m_isUpdating = false;
         }

      }

      object IBindable.Value
      {
         set
         {
            Value = (TValue)value;
         }
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
         foreach (KeyValuePair<TRadioButton, TValue> pair in m_values)
         {
            pair.Key.CheckedChanged -= OnCheckedChanged;
         }
         m_values.Clear();
      }

      #endregion

      #region IBindable Members

      void IBindable.NotifyType(Type type)
      {
         // Any type assignable to TValue is accepted; other types throw.
         if (!typeof(TValue).IsAssignableFrom(type))
         {
            throw new InvalidOperationException();
         }
      }

      void IBindable.OnUnbind()
      {
      }

      #endregion

      private void OnCheckedChanged(object sender, EventArgs e)
      {
         if (!m_isUpdating && ValueChanged != null)
         {
            ValueChanged(this, new BindableValueChangedArgs(this.Value));
         }
      }
   }
}
