using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	public interface IHydroSeries : IDataSeries
	{
		float MinimumGapValue { get; }

		int MinimumGapValuePoleNumber { get; }

		float MinimumGapValueAngle { get; }

		float MaximumGapValue { get; }

		int MaximumGapValuePoleNumber { get; }

		float MaximumGapValueAngle { get; }

		float AverageGapValue { get; }

		float RoundnessValue { get; }

		LantariaPolarValue Eccentricity { get; }

		LantariaPolarValue Ellipticity { get; }
	}
}
