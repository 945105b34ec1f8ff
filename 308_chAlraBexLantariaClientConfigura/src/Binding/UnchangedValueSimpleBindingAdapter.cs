using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class UnchangedValueSimpleBindingAdapter : IDisposable
	{
		private readonly IBindable m_control;

		private readonly IBindableProperty m_property;

		public UnchangedValueSimpleBindingAdapter(IBindable control, IBindingSource source, string propertyName)
		{
			m_control = control ?? throw new ArgumentNullException(nameof(control));
			m_property = source[propertyName];
			m_control.Value = m_property.Value;
			m_property.Changed += OnPropertyChanged;
			m_control.ValueChanged += OnControlValueChanged;
		}

		public void Dispose()
		{
			m_property.Changed -= OnPropertyChanged;
			m_control.ValueChanged -= OnControlValueChanged;
		}

		private void OnPropertyChanged(IBindableProperty sender, BindingEventArgs args)
		{
			m_control.Value = args.Value;
		}

		private void OnControlValueChanged(IBindable sender, BindableValueChangedArgs args)
		{
			if (!m_property.IsReadonly && !Equals(m_property.Value, args.Value))
			{
				m_property.Value = args.Value;
			}
		}
	}
}
