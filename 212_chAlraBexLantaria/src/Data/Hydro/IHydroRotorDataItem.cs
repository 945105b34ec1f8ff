using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Hydro Rotor Data item
    /// </summary>
    public interface IHydroRotorDataItem : ILantariaRotorDataItem, IHydroDataItem
    {
        /// <summary>
        /// Gets the minimum gap value.
        /// </summary>
        /// <value>
        /// The minimum gap value.
        /// </value>
        float MinimumGapValue { get; }

        /// <summary>
        /// Gets the minimum gap value angle.
        /// </summary>
        /// <value>
        /// The minimum gap value angle.
        /// </value>
        float MinimumGapValueAngle { get; }

        /// <summary>
        /// Gets the minimum gap value pole number.
        /// </summary>
        /// <value>
        /// The minimum gap value pole number.
        /// </value>
        int MinimumGapValuePoleNumber { get; }

        /// <summary>
        /// Gets the maximum gap value.
        /// </summary>
        /// <value>
        /// The maximum gap value.
        /// </value>
        float MaximumGapValue { get; }

        /// <summary>
        /// Gets the maximum gap value angle.
        /// </summary>
        /// <value>
        /// The maximum gap value angle.
        /// </value>
        float MaximumGapValueAngle { get; }

        /// <summary>
        /// Gets the maximum gap value pole number.
        /// </summary>
        /// <value>
        /// The maximum gap pole number.
        /// </value>
        int MaximumGapValuePoleNumber { get; }

        /// <summary>
        /// Gets the average gap value.
        /// </summary>
        /// <value>
        /// The average gap value.
        /// </value>
        float AverageGapValue { get; }

        /// <summary>
        /// Gets the rotor eccentricity.
        /// </summary>
        /// <value>
        /// The rotor eccentricity.
        /// </value>
        LantariaPolarValue RotorEccentricity { get; }

        /// <summary>
        /// Gets the rotor ellipticity.
        /// </summary>
        /// <value>
        /// The rotor ellipticity.
        /// </value>
        LantariaPolarValue RotorEllipticity { get; }

        /// <summary>
        /// Gets the rotor roundness value.
        /// </summary>
        /// <value>
        /// The rotor roundness value.
        /// </value>
        float RotorRoundnessValue { get; }
    }
}
