/*
 * Picks, for a data entity, the CSV reader factory that reports itself applicable and has the
 * highest priority, then forwards field-definition lookups and item creation to it. A single
 * shared instance, reached through Instance, keeps the registered factories in a list in
 * registration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader {
    public class DataItemCsvReaderFactoryManager {
        public static DataItemCsvReaderFactoryManager Instance { get; } = new DataItemCsvReaderFactoryManager();

        private readonly List<IDataItemCsvReaderFactory> _factories = new List<IDataItemCsvReaderFactory>();

        private static readonly Logger _logger = LoggerProvider.GetLogger("cxM`sdAq");

        private DataItemCsvReaderFactoryManager() { }

        /// <summary>
        /// Duplicates are not checked, so the same factory can be registered twice and then needs
        /// two unregister calls.
        /// </summary>
        public void RegisterFactory(IDataItemCsvReaderFactory factory) { _factories.Add(factory); }

        public void UnregisterFactory(IDataItemCsvReaderFactory factory) {
            if (_factories.Contains(factory)) {
                _factories.Remove(factory);
            }
        }

        public IEnumerable<CsvFieldDefinition> GetCsvFieldDefinition(DataEntity dataEntity) {
            // Among applicable factories the highest priority wins; OrderByDescending is stable,
            // so on a tie the factory registered first is used.
            var factory = _factories.Where(f => f.IsApplicable(dataEntity)).OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault();
            if (factory == null) {
                throw new NotSupportedException("cxM{rdBjwc`r~`rs@wwmddssZ`r}]urf}x|Fdes}bF`s}PppHxqq");
            }

            return factory.GetCsvFieldDefinition(dataEntity);
        }

        public bool TryCreateDataItemFromCsv(DataEntity dataEntity, CsvWithDefinitionReader csvReader, ICollection<CsvResultInfo> results, DateTime timeStamp) {
            var factory = _factories.Where(f => f.IsApplicable(dataEntity)).OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault();
            if (factory == null) {
                // With no applicable factory the entity identifier is logged and an exception is
                // thrown; this method returns only the chosen factory's result and never false for
                // that case.
                _logger.Error($"{"cxM]znm`drbh~q]`qQwq|{bFes}N21PMW:\r]"}{dataEntity.Identifier}", Array.Empty<object>());
                throw new NotSupportedException("cxM{rdBjwc`r~`rs@cc|dk{rdBaz|x@dgq`kskkAfjx~asqd");
            }

            return factory.TryCreateDataItemFromCsv(dataEntity, csvReader, results, timeStamp);
        }
    }
}
