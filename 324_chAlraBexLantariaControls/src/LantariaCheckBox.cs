using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// Provides binding capabilities to the checkBox.
	/// </summary>
	public class LantariaCheckBox : NCheckBox, IBindable
	{	
		/// <summary>
		/// Provides binding capabilities to the checkBox.
		/// </summary>
		public event BindableValueChangedHandler ValueChanged;

		object IBindable.Value
		{
			set
			{
				// The cast throws for null or a non-bool value; assignment is skipped when
				// unchanged, so CheckedChanged is not raised.
				if (Checked != (bool) value)
				{
					Checked = (bool) value;
				}
			}
		}

		void IBindable.NotifyType(Type type)
		{
			// Only bool-compatible types may bind; anything else throws.
			if (!typeof(bool).IsAssignableFrom(type))
				throw new NotSupportedException();
		}

		void IBindable.OnUnbind()
		{
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			// Every change, including one from binding, is reported back through ValueChanged.
			base.OnCheckedChanged(e);

			// Notifies the binding framework about value change.
			if (this.ValueChanged != null)
				this.ValueChanged(this, new BindableValueChangedArgs(this.Checked));
		}
	}
}
