namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the methods for an object providing the orientation extracted data owner data entity.
    /// </summary>
    public interface IDmsOrientationExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// Gets the orientation scalar component.
        /// </summary>
        IDmsScalarComponent OrientationScalarComponent { get; }

        /// <summary>
        /// Gets the orientation physical quantity.
        /// </summary>
        PhysicalQuantity OrientationPhysicalQuantity { get; }

        /// <summary>
        /// Gets the orientation preferred rectifier.
        /// </summary>
        Rectifier OrientationPreferredRectifier { get; }
    }
}
