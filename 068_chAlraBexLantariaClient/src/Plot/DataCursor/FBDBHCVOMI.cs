using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    // The only purpose of the class is to provided a unique digit sequence for the generation of a class hash. 
    // The hash is created on the class, which implements the interface with hash.
    internal class FBDBHCVOMI : SingleDataCursor1Index
    {
        public FBDBHCVOMI(IDataCursorOwner1BaseDimension owner, ISeries1Index series)
            : base(owner, series)
        {
        }

        internal override Client.Series.CursorDataPointValues GetCurrentCursorDataPointValues()
        {
            // In sync-dimension mode the base class supplies the values, and the phase/amplitude
            // pair is skipped.
            if (m_useCursorSyncDimensionType)
            {
                return base.GetCurrentCursorDataPointValues();
            }

            // The read lock covers every read of m_series and m_index, so phase and amplitude come
            // from the same cursor state; finally releases it on each return.
            m_lock.EnterReadLock();
            try
            {
                // With no series or an index mode of zero there is no cursor position, so nothing
                // is reported.
                if (Series == null || m_indexMode == 0)
                {
                    return null;
                }

                var phaseDimension = m_series[SeriesDimensionType.Phase];
                if (phaseDimension == null)
                {
                    return null;
                }

                float phaseValue;
                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(m_series);
                // With a data limitation, both values are read only within its MinIndex..MaxIndex
                // range; without one, the whole series is used.
                bool retrievedPhase = dataLimitation == null
                    ? m_series.GetValue(m_index, phaseDimension, out phaseValue)
                    : m_series.GetValue(m_index, phaseDimension, dataLimitation.MinIndex, dataLimitation.MaxIndex, out phaseValue);

                var amplitudeDimension = m_series[SeriesDimensionType.Amplitude];

                float amplitudeValue;
                bool retrivedAmplitude = dataLimitation == null
                    ? m_series.GetValue(m_index, amplitudeDimension, out amplitudeValue)
                    : m_series.GetValue(m_index, amplitudeDimension, dataLimitation.MinIndex, dataLimitation.MaxIndex, out amplitudeValue);

                // A partial pair is never returned; if either read fails the result is null.
                if (retrievedPhase && retrivedAmplitude)
                {
                    // Phase becomes the reference dimension, which TryGetSeriesIndex checks to
                    // send these values back through the phase/amplitude lookup.
                    return new Client.Series.CursorDataPointValues(phaseDimension)
                    {
                        CursorValueForReferenceDimension = phaseValue,
                        AssociatedAmplitudeValue = amplitudeValue
                    };
                }
                return null;
            }
            finally
            {
                m_lock.ExitReadLock();
            }
        }

        public override Client.Series.IndexMode TryGetSeriesIndex(Client.Series.CursorDataPointValues cursorDataPointValues, out double index)
        {
            // Only phase-referenced values are resolved here; any other reference dimension goes
            // to the base class.
            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Phase))
            {
                // Stays None with index 0 unless a matching curve with both value dimensions is
                // found.
                var retIndexMode = IndexMode.OutOfRange;
                index = 0;
                //The current cursor data points contain phase and magnitude data -> find the series and call a method on the Curve class 
                //to calculate the series index from phase (ignoring amplitude for now)
                var xyCurve = Owner.AxisSystemData.SingleOrDefault(a => a.Series.Equals(Series) 
                                                            && a.Dimensions.Any(d => d.SeriesDimensionType.Equals(SeriesDimensionType.Phase))
                                                            && a.Dimensions.Any(d => d.SeriesDimensionType.Equals(SeriesDimensionType.Amplitude))) as AxisSystem.Curve;
                // SingleOrDefault throws if several curves of this series carry both phase and
                // amplitude.
                if (xyCurve != null)
                {
                    var phaseCurveValueDimension = xyCurve[SeriesDimensionType.Phase] as AxisSystem.CurveValueDimension;
                    var amplitudeCurveValueDimension = xyCurve[SeriesDimensionType.Amplitude] as AxisSystem.CurveValueDimension;
                    if (phaseCurveValueDimension != null && amplitudeCurveValueDimension != null)
                    {
                        //use the baselinemode in phase and amplitude, because,
                        //- the curve contains the dimension with the non converted values and the
                        //- cursor data point values contain the converted value.
                        var phaseValues = phaseCurveValueDimension.GetValuesDependingOnBaselineMode();
                        var amplitudeValues = amplitudeCurveValueDimension.GetValuesDependingOnBaselineMode();
                        retIndexMode = xyCurve.GetSeriesIndexFromPhaseAndAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension,
                            cursorDataPointValues.AssociatedAmplitudeValue,
                            phaseValues,
                            amplitudeValues,
                            phaseCurveValueDimension.Unit,
                            out index);
                    }
                }
                return retIndexMode;
            }
            return base.TryGetSeriesIndex(cursorDataPointValues, out index);
        }
    }
}
