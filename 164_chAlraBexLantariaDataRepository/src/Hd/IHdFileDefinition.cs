using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Common description of a kind of archive file: its content identifier, the version written
    /// and a display name.
    /// </summary>
    public interface IHdFileDefinition
    {
        /// <summary>
        /// Internal unique identifier of the kind of files.
        /// </summary>
        DataRepositoryContentIdentifier FileContentIdentifier { get; }

        /// <summary>
        /// Currently written version of the files.
        /// </summary>
        Version CurrentFileVersion { get; }

        /// <summary>
        /// User displayed name.
        /// </summary>
        string UserFriendlyName { get; }
    }
}
