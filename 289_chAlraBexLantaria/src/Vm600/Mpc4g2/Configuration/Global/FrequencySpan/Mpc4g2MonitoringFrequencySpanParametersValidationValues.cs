/*
 * Supplies the Mpc4g2 limits used to validate monitoring frequency span parameters, reading every
 * value from Mpc4g2BandFiltering.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global.FrequencySpan
{
    public class Mpc4g2MonitoringFrequencySpanParametersValidationValues : IMonitoringFrequencySpanParametersValidationValues
    {
        #region IFrequencySpanParametersValidationValue Members

        public PhysicalValue HighPassCutoffFrequencyLowerLimit
        {
            get
            {
                return Mpc4g2BandFiltering.MinInclusiveHighPassCutOffFrequency;
            }
        }

        public PhysicalValue HighPassCutoffFrequencyUpperLimit
        {
            get
            {
                return Mpc4g2BandFiltering.MaxInclusiveHighPassCutOffFrequency;
            }
        }

        #endregion

        #region IMonitoringFrequencySpanParametersValidationValues Members

        /// <summary>
        /// The lower limit is the last entry of the possible bandwidth list and the upper limit is
        /// the first entry. The pair is therefore ordered correctly only when that list runs from
        /// highest to lowest. Last throws on an empty list.
        /// </summary>
        public virtual PhysicalValue FrequencySpanBandwidthLowerLimit
        {
            get
            {
                return Mpc4g2BandFiltering.MonitoringBandwidthPossibleFrequencies.Last();
            }
        }

        /// <summary>
        /// Virtual, like the lower limit, so a subclass can supply a different bandwidth range.
        /// </summary>
        public virtual PhysicalValue FrequencySpanBandwidthUpperLimit
        {
            get
            {
                return Mpc4g2BandFiltering.MonitoringBandwidthPossibleFrequencies.First();
            }
        }

        #endregion
    }
}
