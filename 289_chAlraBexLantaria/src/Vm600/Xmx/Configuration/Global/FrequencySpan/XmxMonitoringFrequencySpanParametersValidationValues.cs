using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.FrequencySpan
{
    /// <inheritdoc />
    public class XmxMonitoringFrequencySpanParametersValidationValues : IMonitoringFrequencySpanParametersValidationValues
    {
        /// <inheritdoc />
        public PhysicalValue HighPassCutoffFrequencyLowerLimit =>
            XmxBandFiltering.MonitoringHighPassCutoffFrequencyAvailableValues.First();

        /// <inheritdoc />
        public PhysicalValue HighPassCutoffFrequencyUpperLimit =>
            XmxBandFiltering.MonitoringHighPassCutoffFrequencyAvailableValues.Last();

        /// <inheritdoc />
        public PhysicalValue FrequencySpanBandwidthLowerLimit =>
            XmxBandFiltering.MinInclusiveLowPassCutOffFrequency;

        /// <inheritdoc />
        public PhysicalValue FrequencySpanBandwidthUpperLimit =>
            XmxBandFiltering.MaxInclusiveLowPassCutOffFrequency;
    }
}
