namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the methods for an object providing the phase extracted data.
    /// </summary>
    public interface IDmsPhaseExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// Gets the phase scalar component.
        /// </summary>
        IDmsScalarComponent PhaseScalarComponent { get; }

        /// <summary>
        /// Gets the physical quantity of the phase extracted data.
        /// </summary>
        PhysicalQuantity PhasePhysicalQuantity { get; }

        /// <summary>
        /// Gets the preferred rectifier.
        /// </summary>
        Rectifier PhasePreferredRectifier { get; }
    }
}
