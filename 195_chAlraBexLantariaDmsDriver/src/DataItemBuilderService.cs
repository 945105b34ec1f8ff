/*
 * Chooses a DataItemBuilder for a static data entity by asking a fixed set of factories which one
 * applies. The set is static and is filled when the singleton Instance is created during type
 * initialization, so the static lookup sees every registered factory without touching Instance
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public class DataItemBuilderService
    {
        private static readonly HashSet<IDataItemBuilderFactory> _factories = new HashSet<IDataItemBuilderFactory>();
        public static DataItemBuilderService Instance { get; } = new DataItemBuilderService();

        private DataItemBuilderService()
        {
            RegisterFactories();
        }

        public  static DataItemBuilder GetDataItemBuilder(IDmsStaticDataEntity dataEntity,uint[] references)
        {
            // Returns null when no factory applies; the references array is passed on unchanged
            // for the chosen builder to validate.
            return _factories.FirstOrDefault(factory => factory.IsApplicable(dataEntity))
                                       ?.CreateDataItemBuilder(dataEntity,references);
        }

        private static void RegisterFactories()
        {
             _factories.Add(new FrequencyLineDataItemBuilderFactory());
             _factories.Add(new PhasorDataItemBuilderFactory());
             _factories.Add(new VectorDataItemBuilderFactory());
             _factories.Add(new ScalarDataItemBuilderFactory());
             _factories.Add(new SElteToItemBuilderFactory());
        }
    }
}
