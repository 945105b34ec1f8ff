using System;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public class AxisXConfigurer
	{
		private readonly DateTime _axisStartTimestamp;
		private readonly long _resolutionTicks;
		private readonly long _dividerTicks;

		public AxisXConfigurer(DateTime axisStartTimestamp, TimeSpan axisResolution, ushort deviceTimestampDivider)
		{
			_axisStartTimestamp = axisStartTimestamp;
			_dividerTicks = TimeSpan.FromMilliseconds(Math.Max((ushort)1, deviceTimestampDivider)).Ticks;
			_resolutionTicks = axisResolution > TimeSpan.Zero ? Math.Min(axisResolution.Ticks, _dividerTicks) : _dividerTicks;
		}

		public int GetIndex(DateTime timestamp)
		{
			long steps = (long)Math.Round((timestamp - _axisStartTimestamp).Ticks / (double)_dividerTicks);
			return checked((int)(steps * _dividerTicks / _resolutionTicks));
		}

		public DateTime GetTimestamp(int index)
		{
			return _axisStartTimestamp.AddTicks(index * _resolutionTicks);
		}
	}
}
