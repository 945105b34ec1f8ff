/*
 * Makes the HDA repository type a destination for copy jobs. Register hands CreateHdImporters to
 * the shared importer factory under the HDA repository type, and that factory later calls it to
 * get the importers for one copy.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;

using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Copy {
    public class CopyHdaImportFactory {
        public static void Register() {
            HdImporterFactory.Instance.RegisterImporterFactory(HdaDataRepositoryIdentifier.DataRepositoryType, CreateHdImporters);
        }

        /// <summary>
        /// Returns a new list of five importers on each call. The data importer casts the
        /// repository to HdaDataRepository, so any other repository type throws
        /// InvalidCastException here. The state, event, general-info and analysis-parameter
        /// importers take the plain interface.
        /// </summary>
        private static IList<IHdImporter> CreateHdImporters(IHdDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions, string tempFolders) {
            return new List<IHdImporter> {
                                              new HdaDataImporter((HdaDataRepository)dataRepository, dataCopyOptions)
                                              , new HdStateImporter(dataRepository, dataCopyOptions)
                                              , new HdEventImporter(dataRepository)
                                              , new HdGeneralInfoImporter(dataRepository, dataCopyOptions)
                                              , new HdAnalysisParameterImporter(dataRepository)
                                          };
        }
    }
}
