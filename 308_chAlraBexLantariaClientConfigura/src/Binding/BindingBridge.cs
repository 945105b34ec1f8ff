using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class BindingBridge<T>
	{
		private string m_propertyName;

		private IBindingSource m_source;

		private IBindableProperty m_property;

		private T m_value;

		public event EventHandler<BindingBridge<T>, EventArgs<T>> ValueChanged;

		public IBindingAdapter<T> Adapter { get; set; }

		public string PropertyName
		{
			get
			{
				return m_propertyName;
			}
			set
			{
				if (m_propertyName != value)
				{
					m_propertyName = value;
					Rebind();
				}
			}
		}

		public IBindingSource Source
		{
			get
			{
				return m_source;
			}
			set
			{
				if (m_source != value)
				{
					m_source = value;
					Rebind();
				}
			}
		}

		public IBindableProperty Property => m_property;

		public T Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				if (m_property != null && !m_property.IsReadonly)
				{
					m_property.Value = Adapter != null ? Adapter.ConvertToProperty(value, m_property) : value;
				}
			}
		}

		private void Rebind()
		{
			if (m_property != null)
			{
				m_property.Changed -= OnPropertyChanged;
				m_property = null;
			}
			if (m_source == null || string.IsNullOrEmpty(m_propertyName) || !m_source.TryGetProperty(m_propertyName, out IBindableProperty property))
			{
				return;
			}
			m_property = property;
			m_property.Changed += OnPropertyChanged;
			UpdateValue(m_property.Value);
		}

		private void OnPropertyChanged(IBindableProperty sender, BindingEventArgs args)
		{
			UpdateValue(args.Value);
		}

		private void UpdateValue(object value)
		{
			if (Adapter != null)
			{
				m_value = Adapter.ConvertFromProperty(value, m_property);
			}
			else
			{
				m_value = value is T typed ? typed : default(T);
			}
			ValueChanged?.Invoke(this, new EventArgs<T>(m_value));
		}
	}
}
