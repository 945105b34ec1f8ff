/*
 * Abstract base for circular 2D systems, with one angular axis and any number of radial value
 * axes. CreateCurve takes amplitude and rotation float dimensions, picks a series adapter from the
 * series' capabilities and binds the rotation dimension to the angular axis. HandleAxisAdded and
 * RemoveAxis keep the axis fields in step with the base axis list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public abstract class Circular2DAxisSystem : AxisSystem
	{
		private AngularValueAxis m_angularAxis;

		private readonly List<ValueAxis> m_radialAxes;

		public AngularValueAxis AngularAxis
		{
			get
			{
				return m_angularAxis;
			}
		}

		public ValueAxis[] RadialAxes
		{
			get
			{
				// Returns a copy, so callers cannot change the radial axis list.
				return m_radialAxes.ToArray();
			}
		}

		public IDictionary<Axis, RectangleF> ZoomedAreas { get; set; }

		protected Circular2DAxisSystem(Circular2DPlotModel plotModel) :base(plotModel)
		{
			m_radialAxes = new List<ValueAxis>();
		}

		protected Circular2DAxisSystem(Circular2DPlotModel plotModel, SubAreaComponentType subAreaComponentType)
			: base(plotModel, subAreaComponentType)
		{
			m_radialAxes = new List<ValueAxis>();
		}

		public override void RemoveAxis(AxisId axisId, Axis axis)
		{
			base.RemoveAxis(axisId, axis);

			// A removed amplitude axis is taken out of the radial list. The angular axis is
			// cleared only when the removed axis is that same instance.
			if (axisId.Equals(AxisId.PolarAmplitude))
			{
				m_radialAxes.Remove((ValueAxis)axis);
			}
			else if (axisId.Equals(AxisId.PolarAngle) && ReferenceEquals(m_angularAxis, axis))
			{
				m_angularAxis = null;
			}
		}

		public Curve CreateCurve(ISeries1Index series, SeriesDimensionType amplitudeDimensionType, SeriesDimensionType rotationDimensionType, BaselineMode baselineMode, bool applySlowRollCompensation)
		{
			var rotation = series[rotationDimensionType] as SeriesDimensionFloat;
			var amplitude = series[amplitudeDimensionType] as SeriesDimensionFloat;

			if (rotation == null || amplitude == null)
			{
				throw new ArgumentException(global::StringTable.Get(34652));
			}

			var rotationCurveDimension = new CurveValueDimension(rotation);
			var amplitudeCurveDimension = new CurveValueDimension(amplitude);

			CurveSeries1IndexAdapter curveSeries1IndexAdapter;
			// The first match wins, in this order: step, closed, waveform, plain. A series that is
			// both a step and a closed series therefore gets the step adapter.
			if (series is IStepSeries)
			{
				curveSeries1IndexAdapter = new StepCurveSeriesAdapter(series, series as IStepSeries);
			}
			else if (series is IClosedSeries)
			{
				curveSeries1IndexAdapter = new ClosedCurveSeriesAdapter(series as IClosedSeries, PlotModel.BaseDimensionType);
			}
			else if (series is IWaveformSeries)
			{
				curveSeries1IndexAdapter = new InterpolatedCurveSeriesAdapter(series);
			}
			else
			{
				curveSeries1IndexAdapter = new CurveSeries1IndexAdapter(series);
			}

			// Dimension order is amplitude, then rotation.
			var curve = new Curve(curveSeries1IndexAdapter, this, new List<CurveDimension> { amplitudeCurveDimension, rotationCurveDimension }, baselineMode, applySlowRollCompensation, Active);

			// Only the rotation dimension is bound to an axis here. The amplitude dimension is
			// left without a radial axis.
			SetDimensionAxis(rotationCurveDimension, m_angularAxis);

			return curve;
		}

		protected override void HandleAxisAdded(AxisId axisId, Axis axis)
		{
			switch (axisId)
			{
				case AxisId.PolarAmplitude:
					var valueAxis = axis as ValueAxis;
					if (m_radialAxes.Contains(valueAxis))
					{
						throw new InvalidOperationException(global::StringTable.Get(34973));
					}

					m_radialAxes.Add(valueAxis);
					break;
				case AxisId.PolarAngle:
					// Only one angular axis is allowed. A second one throws until RemoveAxis
					// clears the field.
					if (m_angularAxis != null)
					{
						throw new InvalidOperationException(global::StringTable.Get(34824));
					}

					m_angularAxis = axis as AngularValueAxis;
					break;
				default:
					throw new NotSupportedException(global::StringTable.Get(34934));
			}
		}
	}
}
