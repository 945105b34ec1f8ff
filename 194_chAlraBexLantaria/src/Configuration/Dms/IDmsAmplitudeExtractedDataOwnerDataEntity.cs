namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the methods for an object providing the amplitude extracted data.
    /// </summary>
    public interface IDmsAmplitudeExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// Gets the amplitude scalar component.
        /// </summary>
        IDmsScalarComponent AmplitudeScalarComponent { get; }
    }
}
