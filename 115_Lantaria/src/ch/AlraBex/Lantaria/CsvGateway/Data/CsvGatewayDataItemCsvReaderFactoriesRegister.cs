/*
 * Registers one new instance each of the scalar and vector CSV gateway reader factories with the
 * shared DataItemCsvReaderFactoryManager singleton.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader;

namespace ch.AlraBex.Lantaria.CsvGateway.Data {
    public class CsvGatewayDataItemCsvReaderFactoriesRegister
    {
        public static void RegisterFactories() {
            DataItemCsvReaderFactoryManager.Instance.RegisterFactory(new CsvGatewayScalarDataItemCsvReaderFactory());
            DataItemCsvReaderFactoryManager.Instance.RegisterFactory(new CsvGatewayVectorDataItemCsvReaderFactory());
        }
    }
}
