/*
 * Static registry that maps each data entity type to the factory that builds it; the static
 * constructor pre-fills it with the scalar and vector factories before first use.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public static class DataEntityFactoryManager
    {
        private static Dictionary<CsvGatewayDataEntityType, IDataEntityFactory> _factories;

        static DataEntityFactoryManager()
        {
            _factories = new Dictionary<CsvGatewayDataEntityType, IDataEntityFactory>();

            RegisterFactory(CsvGatewayDataEntityType.Scalar, new ScalarDataEntityFactory());
            RegisterFactory(CsvGatewayDataEntityType.Vector, new VectorDataEntityFactory());
        }

        public static void RegisterFactory(CsvGatewayDataEntityType dataEntityType, IDataEntityFactory dataEntityFactory)
        {
            // Dictionary.Add throws for a type already registered, including Scalar and Vector.
            _factories.Add(dataEntityType, dataEntityFactory);
        }

        public static IDataEntityFactory GetFactory(CsvGatewayDataEntityType dataEntityType)
        {
            // The indexer throws KeyNotFoundException for a type that has no registered factory.
            return _factories[dataEntityType];
        }
    }
}
