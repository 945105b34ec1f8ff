using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public abstract class BindableProperty : IBindableProperty
	{
		public event EventHandler<IBindableProperty, BindingEventArgs> Changing;

		public event EventHandler<IBindableProperty, BindingEventArgs> Changed;

		public string Name { get; }

		public abstract Type Type { get; }

		public abstract bool IsReadonly { get; }

		public abstract IBindingSource Source { get; }

		public object Value
		{
			get
			{
				return GetValue();
			}
			set
			{
				if (IsReadonly)
				{
					throw new NotSupportedException();
				}
				if (Equals(GetValue(), value))
				{
					return;
				}
				NotifyChanging(value);
				SetValue(value);
				NotifyChanged(GetValue());
			}
		}

		protected BindableProperty(string name)
		{
			Name = name ?? throw new ArgumentNullException(nameof(name));
		}

		internal abstract void AddDependency(BindableProperty property);

		internal abstract void RemoveDependency(BindableProperty property);

		protected abstract object GetValue();

		protected abstract void SetValue(object value);

		protected void NotifyChanging(object value)
		{
			Changing?.Invoke(this, new BindingEventArgs(value));
		}

		protected void NotifyChanged(object value)
		{
			Changed?.Invoke(this, new BindingEventArgs(value));
		}
	}
}
