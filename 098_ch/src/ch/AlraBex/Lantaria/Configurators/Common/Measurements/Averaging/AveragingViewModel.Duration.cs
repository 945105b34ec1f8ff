using System;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements.Averaging
{
    public partial class AveragingViewModel
    {
        private string GetAveragingDurationText()
        {
            var averaging = AveragingDomainParameters?.Averaging;
            if (averaging == null || !averaging.IsEnabled)
            {
                return string.Empty;
            }
            return TimeSpan.FromTicks(MonitoringUpdateRate.Ticks * averaging.Averages).ToString();
        }
    }
}
