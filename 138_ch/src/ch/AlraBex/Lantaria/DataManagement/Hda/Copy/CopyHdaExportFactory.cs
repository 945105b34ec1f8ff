/*
 * Makes the HDA repository type a source for copy jobs. Register hands CreateHdExporters to the
 * shared exporter factory under the HDA repository type, and that factory later calls it to build
 * the exporters for one copy.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Copy {
    public class CopyHdaExportFactory {
        public static void Register() {
            HdExporterFactory.Instance.RegisterExporterFactory(HdaDataRepositoryIdentifier.DataRepositoryType, CreateHdExporters);
        }

        /// <summary>
        /// Builds a new list on each call with the data, event, state and general-info exporters,
        /// in that order. Only the general-info exporter is built without the copy options and the
        /// time range.
        /// </summary>
        private static IList<IHdExporter> CreateHdExporters(IHdDataRepository hdDataRepository, CopyDataManagementJobOptions dataCopyOptions, TimeRange copyTimeRange, string tempFolders) {
            return new List<IHdExporter> {
                                  new HdDataExporter(hdDataRepository, dataCopyOptions, copyTimeRange)
                                  , new HdEventExporter(hdDataRepository, dataCopyOptions, copyTimeRange)
                                  , new HdStateExporter(hdDataRepository, dataCopyOptions, copyTimeRange)
                                  , new HdGeneralInfoExporter(hdDataRepository)
                              };
        }
    }
}
