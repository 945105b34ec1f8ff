namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Definition of a states file type.
    /// </summary>
    public interface IHdStatesFileDefinition : IHdFileDefinition
    {
        /// <summary>
        /// Since the structure of an lantaria file (internal and external) is not changing,
        /// most of its properties are defined here.
        /// </summary>
        IFileHeaderInformation FileHeaderInformation { get; }
    }
}
