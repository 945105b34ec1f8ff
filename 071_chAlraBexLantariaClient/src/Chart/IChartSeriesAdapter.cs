using System;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public interface IChartSeriesAdapter : IDisposable
    {
    }
}
