/*
 * Mutable description of a polar-plane region bounded by minimum and maximum amplitude and phase,
 * with a colour and the units, rectifiers and preferred rectifiers of both dimensions; only
 * RegionColor is set initially, to Color.Empty, and the rest keep their defaults.
 */
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Plot.Chart2D
{
	public class PolarPlaneRegion
	{
		#region Properties

		public PhysicalValue MinAmplitude { get; set; }

		public PhysicalValue MaxAmplitude { get; set; }

		public PhysicalValue MinPhase { get; set; }

		public PhysicalValue MaxPhase { get; set; }

		public Color RegionColor { get; set; }

		public Unit PhaseUnit { get; set; }

		public Unit AmplitudeUnit { get; set; }

		public Rectifier PhaseRectifier { get; set; }

		public Rectifier AmplitudeRectifier { get; set; }

		public Rectifier PreferredAmplitudeRectifier { get; set; }

		public Rectifier PreferredPhaseRectifier { get; set; }

		#endregion

		#region Constructors

		public PolarPlaneRegion()
        {
            RegionColor = Color.Empty;
        }

	    #endregion
	}
}
