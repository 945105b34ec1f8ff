using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Definition of an events file type with a fixed structure.
    /// </summary>
    public interface IHdEventsFileDefinition : IHdFileDefinition
    {
        /// <summary>
        /// Since the structure of an lantaria file (internal and external) is not changing,
        /// most of its properties are defined here.
        /// </summary>
        IFileHeaderInformation FileHeaderInformation { get; }

        /// <summary>
        /// Size of one stored event row, which is the same for every row of this file type.
        /// </summary>
        int RowSize { get; }
    }
}
