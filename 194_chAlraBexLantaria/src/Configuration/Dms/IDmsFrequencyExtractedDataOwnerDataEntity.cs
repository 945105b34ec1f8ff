namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the methods for an object providing the frequency extracted data.
    /// </summary>
    public interface IDmsFrequencyExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// Gets the frequency scalar component.
        /// </summary>
        IDmsScalarComponent FrequencyScalarComponent { get; }

        /// <summary>
        /// Gets the physical quantity of the frequency extracted data.
        /// </summary>
        PhysicalQuantity FrequencyPhysicalQuantity { get; }
    }
}
