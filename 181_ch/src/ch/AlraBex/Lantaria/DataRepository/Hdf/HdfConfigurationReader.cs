/*
 * Exposes the shared HD configuration reader to the HDF repository through
 * IHdfConfigurationReader. It declares no members of its own, so all of its reading behaviour
 * comes from HdConfigurationReader.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Configuration reader for the HDF data repository version
    /// </summary>
    internal class HdfConfigurationReader : HdConfigurationReader, IHdfConfigurationReader
    {
        /// <summary>
        /// Forwards all four arguments unchanged to the base constructor; no null checks or other
        /// work happen here.
        /// </summary>
        public HdfConfigurationReader(Func<LantariaConfigurationIdentifier> configurationIdentifierGetter, IFilesArchive filesArchive, HdfConfigurationFilesMapping configurationFilesMapping, HdfConfigurationWriter hdfConfigurationWriter)
            : base(configurationIdentifierGetter, filesArchive, configurationFilesMapping, hdfConfigurationWriter)
        {

        }
    }
}
