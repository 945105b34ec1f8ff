using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Binding
{
	public class TimeSpanBindingAdapter : IBindingAdapter<Duration>
	{
		private readonly DurationUnit[] m_usedUnits;

		public TimeSpanBindingAdapter(params DurationUnit[] usedUnits)
		{
			m_usedUnits = usedUnits;
		}

		public Duration ConvertFromProperty(object value, IBindableProperty property)
		{
			return Duration.FromTimeSpan((TimeSpan)value, m_usedUnits);
		}

		public object ConvertToProperty(Duration value, IBindableProperty property)
		{
			return value.ToTimeSpan();
		}
	}
}
