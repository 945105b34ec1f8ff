/*
 * Relays each value written through IBindable.Value to subscribers of the public ValueChanged
 * event, so the component only reports values and never supplies one.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls;

public class BindingWatcher : Component, IBindable
{
    [Browsable(false)]
	event BindableValueChangedHandler IBindable.ValueChanged
	{
		// Handlers added through the IBindable interface are discarded; only the public
		// ValueChanged event is raised.
		add
		{
		}
		remove
		{
		}
	}

	[Browsable(false)]
	object IBindable.Value
	{
		set
		{
			if (this.ValueChanged != null)
			{
				BindableValueChangedHandler valueChanged = this.ValueChanged;
				BindableValueChangedArgs e = new BindableValueChangedArgs(value);
				valueChanged(this, e);
			}
		}
	}

	public event BindableValueChangedHandler ValueChanged;

	void IBindable.NotifyType(Type type)
	{
	}

	void IBindable.OnUnbind()
	{
	}
}
