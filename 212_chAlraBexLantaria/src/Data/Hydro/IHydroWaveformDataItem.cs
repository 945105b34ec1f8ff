using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Per-waveform hydro result giving gap extremes with their angle and pole, along with shape
    /// measures.
    /// </summary>
    public interface IHydroWaveformDataItem : ILantariaWaveformDataItem, IHydroDataItem
    {
        /// <summary>
        /// Gets the minimum gap value.
        /// </summary>
        /// <value>
        /// The minimum gap value.
        /// </value>
        float MinimumGapValue { get; }

        /// <summary>
        /// Gets the minimum gap angle.
        /// </summary>
        /// <value>
        /// The minimum gap angle.
        /// </value>
        float MinimumGapAngle { get; }

        /// <summary>
        /// Gets the minimum gap pole number.
        /// </summary>
        /// <value>
        /// The minimum gap pole number.
        /// </value>
        int MinimumGapPoleNumber { get; }

        /// <summary>
        /// Gets the maximum gap value.
        /// </summary>
        /// <value>
        /// The maximum gap value.
        /// </value>
        float MaximumGapValue { get; }

        /// <summary>
        /// Gets the maximum gap angle.
        /// </summary>
        /// <value>
        /// The maximum gap angle.
        /// </value>
        float MaximumGapAngle { get; }

        /// <summary>
        /// Gets the maximum gap pole number.
        /// </summary>
        /// <value>
        /// The maximum gap pole number.
        /// </value>
        int MaximumGapPoleNumber { get; }

        /// <summary>
        /// Gets the average gap value.
        /// </summary>
        /// <value>
        /// The average gap value.
        /// </value>
        float AverageGapValue { get; }

        /// <summary>
        /// Gets the roundness value.
        /// </summary>
        /// <value>
        /// The roundness value.
        /// </value>
        float RoundnessValue { get; }

        /// <summary>
        /// Gets the eccentricity.
        /// </summary>
        /// <value>
        /// The eccentricity.
        /// </value>
        LantariaPolarValue Eccentricity { get; }

        /// <summary>
        /// Gets the ellipticity.
        /// </summary>
        /// <value>
        /// The ellipticity.
        /// </value>
        LantariaPolarValue Ellipticity { get; }

        /// <summary>
        /// Gets the pole values.
        /// </summary>
        /// <value>
        /// The pole values.
        /// </value>
        float[] PoleValues { get; }
    }
}
