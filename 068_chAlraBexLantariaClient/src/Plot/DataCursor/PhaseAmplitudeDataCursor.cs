/*
 * Finds the series index under a data cursor for curves plotted as phase against amplitude. When
 * the cursor's reference dimension is phase, it looks up this series' curve with both phase and
 * amplitude dimensions and asks it to turn the cursor's phase and amplitude into an index. Other
 * reference dimensions use the base lookup.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
	internal class PhaseAmplitudeDataCursor : SingleDataCursor1Index
	{
		public PhaseAmplitudeDataCursor(IDataCursorOwner1BaseDimension owner, ISeries1Index series)
			: base(owner, series)
		{
		}

		public override IndexMode TryGetSeriesIndex(CursorDataPointValues cursorDataPointValues, out double index)
		{
			if (cursorDataPointValues.ReferenceDimension.DimensionType == SeriesDimensionType.Phase)
			{
				// If no matching curve or value dimensions are found, the result stays OutOfRange
				// with index 0.
				var indexMode = IndexMode.OutOfRange;
				index = 0;
				// SingleOrDefault throws if more than one entry matches, and a matching entry that
				// is not a Curve becomes null through the as cast.
				var curve =
					Owner.AxisSystemData.SingleOrDefault(
						a =>
							a.Series.Equals(Series) &&
							a.Dimensions.Any(d => d.SeriesDimensionType.Equals(SeriesDimensionType.Phase)) &&
							a.Dimensions.Any(d => d.SeriesDimensionType.Equals(SeriesDimensionType.Amplitude))) as Curve;
				if (curve != null)
				{
					var phase = curve[SeriesDimensionType.Phase] as CurveValueDimension;
					var amplitude = curve[SeriesDimensionType.Amplitude] as CurveValueDimension;
					if (phase != null && amplitude != null)
					{
						var phaseValues = phase.GetValuesDependingOnBaselineMode();
						var amplitudeValues = amplitude.GetValuesDependingOnBaselineMode();
						// The cursor value is narrowed to float, and both value arrays follow the
						// current baseline mode, so the index matches the drawn curve.
						indexMode = curve.GetSeriesIndexFromPhaseAndAmplitude((float)cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.AssociatedAmplitudeValue, phaseValues, amplitudeValues, phase.Unit, out index);
					}
				}
				return indexMode;
			}
			else
			{
				return base.TryGetSeriesIndex(cursorDataPointValues, out index);
			}
		}
	}
}
