/*
 * Reuses HdConfigurationWriter to serve IHdaConfigurationWriter, with a constructor that only
 * passes its dependencies to the base class.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// Configuration File Writer for HDA.
    /// </summary>
    internal partial class HdaConfigurationWriter : HdConfigurationWriter, IHdaConfigurationWriter
    {
        /// <summary>
        /// Any check on null arguments is left to the base constructor.
        /// </summary>
        public HdaConfigurationWriter(IFilesArchive filesArchive, IHdConfigurationFilesMapping configurationFilesMapping)
            : base(filesArchive, configurationFilesMapping)
        {
        }
    }
}
