using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class BindingListener<T> : IBindingConsumer
	{
		private readonly BindingBridge<T> _bridge = new BindingBridge<T>();

		public BindingListener(Action<T> valueChanged)
		{
			_bridge.ValueChanged += (sender, args) => valueChanged(args.Data);
		}

		public string BindingPropertyName
		{
			get
			{
				return _bridge.PropertyName;
			}
			set
			{
				_bridge.PropertyName = value;
			}
		}

		public IBindingSource BindingSource
		{
			get
			{
				return _bridge.Source;
			}
			set
			{
				_bridge.Source = value;
			}
		}
	}
}
