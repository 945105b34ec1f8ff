/*
 * Rebuilds the general information record while upgrading a repository from V2 to V2.1. It loads
 * the existing general information file from the repository archive. When that file is absent or
 * fails to load, it starts a new record stamped with the current time instead. It then sets the
 * active configuration id and imports the record through the repository's general information
 * access.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaDataRepositoryConfigurationIdentifierUpdaterV2ToV21 : HdDataRepositoryConfigurationIdentifierUpdaterV2ToV21
	{
		protected override void UpgradeOrCreateGeneralInformation(IHdDataRepository dataRepository, Guid activeConfigurationId)
		{
			HdaGeneralInformations generalInformations;
			if (dataRepository.FilesArchive.TryOpenFile(HdaGeneralInformationsProvider.GeneralInformationsFileName, out var fileStream, out _))
			{
				try
				{
					generalInformations = HdaGeneralInformationsProvider.GeneralInformationsPersistanceManager.Load<HdaGeneralInformations>(fileStream, out _, true, false);
				}
				catch (Exception)
				{
					// A file that opens but cannot be read is handled like a missing one, so the
					// upgrade continues with a fresh record instead of failing.
					generalInformations = new HdaGeneralInformations() { CreationTime = LantariaEnvironment.Instance.Now };
				}
				finally
				{
					fileStream.Close();
				}
			}
			else
			{
				generalInformations = new HdaGeneralInformations() { CreationTime = LantariaEnvironment.Instance.Now };
			}

			// The creation time, whether loaded or fresh, is also passed as the import time.
			generalInformations.ConfigurationIdentifier = activeConfigurationId;
			((HdaGeneralInformationsAccess)dataRepository.GeneralInformationsAccess).Import(generalInformations, generalInformations.CreationTime);
		}
	}
}
