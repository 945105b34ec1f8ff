using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class SimpleBindingAdapter<T, TProperty> : IBindingAdapter<T>
	{
		private readonly Func<TProperty, T> m_fromProperty;

		private readonly Func<T, TProperty> m_toProperty;

		public SimpleBindingAdapter(Func<TProperty, T> fromProperty, Func<T, TProperty> toProperty = null)
		{
			m_fromProperty = fromProperty ?? throw new ArgumentNullException(nameof(fromProperty));
			m_toProperty = toProperty;
		}

		public T ConvertFromProperty(object value, IBindableProperty property)
		{
			return m_fromProperty(value is TProperty propertyValue ? propertyValue : default(TProperty));
		}

		public object ConvertToProperty(T value, IBindableProperty property)
		{
			if (m_toProperty == null)
			{
				throw new NotSupportedException();
			}
			return m_toProperty(value);
		}
	}
}
