/*
 * Lists HDA repositories for the data-management plugin through a single shared instance. The
 * private constructor keeps Instance the only object.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.DataManagement.Hda {
    internal sealed class HdaDataRepositoryIdentifierProvider : IDataRepositoryIdentifierProvider {
        private static readonly HdaDataRepositoryIdentifierProvider m_instance = new HdaDataRepositoryIdentifierProvider();

        public static HdaDataRepositoryIdentifierProvider Instance {
            get {
                return m_instance;
            }
        }

        private HdaDataRepositoryIdentifierProvider() {
        }

        public IEnumerable<IDataRepositoryIdentifier> GetDataRepositoryIdentifiers() {
            // Delegates to HdaHelper with a fixed folder path, so the result depends on that one
            // location and not on any argument.
            return HdaHelper.GetDataRepositoryIdentifiers("D:\\Dev\\HDA\\PCF_completeNotOk");
        }
    }
}
