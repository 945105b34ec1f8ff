/*
 * Configuration reader that forwards its identifier getter, archive and
 * HdfConfigurationFilesMapping unchanged to HdConfigurationReader, which obtains the identifier
 * through the getter when it needs it.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.DataRepository.Hd;

    internal class HdfConfigurationReader : HdConfigurationReader, IHdfConfigurationReader
    {
        #region Constructors

        public HdfConfigurationReader(Func<LantariaConfigurationIdentifier> configurationIdentifierGetter, IFilesArchive filesArchive, HdfConfigurationFilesMapping configurationFilesMapping) : base(configurationIdentifierGetter, filesArchive, configurationFilesMapping)
        {
        }

        #endregion
    }
}
