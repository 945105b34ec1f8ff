/*
 * Stores the active configuration identifier in the repository's general information. The
 * general-information file is opened read-only from the files archive and loaded. When the file
 * cannot be opened or loading throws, a new empty HdfGeneralInformations is used instead. The
 * identifier is then set and the record is imported through the repository's general-information
 * access with the current environment time.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    class HdfDataRepositoryConfigurationIdentifierUpdaterV2ToV21 : HdDataRepositoryConfigurationIdentifierUpdaterV2ToV21
    {
        protected override void UpgradeOrCreateGeneralInformation(IHdDataRepository dataRepository, System.Guid activeConfigurationId)
        {
            HdfGeneralInformations generalInformations;

            Stream stream;
            FileArchiveStreamMode streamModeUsed;
            if (dataRepository.FilesArchive.TryOpenFile(HdfGeneralInformationsProvider.GeneralInformationsFileName, out stream, out streamModeUsed, true, FileArchiveStreamMode.ReadOnly))
            {
                try
                {
                    bool upgraded;
                    generalInformations = HdfGeneralInformationsProvider.GeneralInformationsPersistanceManager.Load<HdfGeneralInformations>(stream, out upgraded, true, false);
                }
                catch (Exception)
                {
                    // A load failure is swallowed here, so the identifier is still written, but
                    // onto a fresh record that lacks the file's other content.
                    generalInformations = new HdfGeneralInformations();
                }
                finally
                {
                    stream.Close();
                }                
            }
            else
            {
                generalInformations = new HdfGeneralInformations();
            }

            generalInformations.ConfigurationIdentifier = activeConfigurationId;

            ((HdfGeneralInformationsAccess) dataRepository.GeneralInformationsAccess).Import(generalInformations, LantariaEnvironment.Instance.Now);
        }
    }
}
