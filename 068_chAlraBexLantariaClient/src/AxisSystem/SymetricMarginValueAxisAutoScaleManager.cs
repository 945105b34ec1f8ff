using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class SymetricMarginValueAxisAutoScaleManager 
		: MarginValueAxisAutoScaleManager
	{
		#region constructors

		/// <summary>
		/// 	<see cref="SymetricMarginValueAxisAutoScaleManager"/> constructor.
		/// 	Initializes a new instance with the specified symetric <paramref name="marginIncrease"/>.
		/// </summary>
		/// <param name="marginIncrease">The maximal and minimal value axis range increase in % of the range total span (Max - Min).</param>
		public SymetricMarginValueAxisAutoScaleManager(float marginIncrease = 0.05f) 
			: base(marginIncrease, marginIncrease)
		{
			m_marginIncrease = marginIncrease;
		}

		#endregion

		#region MarginValueAxisAutoScaleManager implementation

		/// <summary>
		/// Returns a range centred on zero whose half-width is the largest absolute limit over all
		/// axes. For example, limits from -3 to 8 with 0.05 give -8.4..8.4.
		/// </summary>
		protected override bool GetRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> range)
		{
			if (!valueAxisRanges.Any())
			{
				// NaN limits together with false mark that no range could be derived.
				range = new FloatRange(float.NaN, float.NaN);
				return false;
			}

			var symmetricsValueRange = Math.Max(Math.Abs(valueAxisRanges.Values.Max(r => r.Max)), Math.Abs(valueAxisRanges.Values.Min(r => r.Min)));
			// The margin is added only once to the half-width, so each side grows by
			// marginIncrease times the half-width, not times the total span.
			symmetricsValueRange += symmetricsValueRange * m_marginIncrease;

			range = new FloatRange(-symmetricsValueRange, symmetricsValueRange);
			return true;
		}

		#endregion

		#region private fields

		private readonly float m_marginIncrease;

		#endregion
	}
}
