/*
 * Holds one shared content identifier, built from a fixed GUID, a string from the project
 * resources, and false.
 */
using System;

using ch.AlraBex.Lantaria.DataRepository.OpcUa.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.OpcUa;

public static class OpcUaDataRepositoryContentIdentifierProvider
{
    #region Properties

    #region IContent

    #region Content Repository

    /// <summary>
    /// Static readonly, so it is created once and every reader shares this one instance.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier OpcUaDataDataRepositoryContentIdentifier = new(
        new Guid("4dc6c9cd-481a-4b8b-82c0-6781147bfd60"),
        Properties.Resources.DataRepositoryContent_OpcUaData,
        false
    );

    #endregion

    #endregion

    #endregion
}
