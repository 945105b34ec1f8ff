using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class BindingEventArgs : EventArgs
	{
		public object Value { get; }

		public BindingEventArgs(object value)
		{
			Value = value;
		}
	}
}
