using System;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
	public partial class AggregatedDataItem
	{
		private DateTime[] GetTimeValues()
		{
			int count = Points.Count;
			DateTime[] timeValues = new DateTime[count];
			if (count == 0)
			{
				return timeValues;
			}
			timeValues[0] = StartTime;
			if (count == 1)
			{
				return timeValues;
			}
			double stepTicks = (double)(EndTime - StartTime).Ticks / (count - 1);
			for (int index = 1; index < count - 1; index++)
			{
				timeValues[index] = StartTime.AddTicks((long)Math.Round(index * stepTicks));
			}
			timeValues[count - 1] = EndTime;
			return timeValues;
		}
	}
}
