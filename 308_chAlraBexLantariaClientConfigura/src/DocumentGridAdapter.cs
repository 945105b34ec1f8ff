using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	public abstract class DocumentGridAdapter : IBindable
	{
		private readonly IBindable m_bindableControl;

		public event BindableValueChangedHandler ValueChanged;

		public object Value
		{
			set
			{
				m_bindableControl.Value = AdaptValue(value);
			}
		}

		protected DocumentGridAdapter(IBindable bindableControl)
		{
			m_bindableControl = bindableControl ?? throw new ArgumentNullException(nameof(bindableControl));
		}

		public void NotifyType(Type type)
		{
			m_bindableControl.NotifyType(AdaptType(type));
		}

		public void OnUnbind()
		{
			m_bindableControl.OnUnbind();
		}

		protected void NotifyValueChanged(BindableValueChangedArgs args)
		{
			ValueChanged?.Invoke(this, args);
		}

		protected abstract object AdaptValue(object value);

		protected abstract Type AdaptType(Type sourceType);
	}
}
