/*
 * Keeps a process-wide registry of reducer factories. For a content type and a set of reduction
 * descriptors, it builds every reducer whose factory accepts the pair.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class CsvTransferablePackageReducerProvider
    {
        private static readonly List<ICsvTransferablePackageReducerFactory> _factories = new List<ICsvTransferablePackageReducerFactory>();

        public static void RegisterCsvTransferablePackageReducerFactory(ICsvTransferablePackageReducerFactory factory)
        {
            _factories.Add(factory);
        }

        public static bool TryGetCsvTransferablePackageReducers(DataRepositoryContentIdentifier contentIdentifier, IEnumerable<IDataReductionDescriptor> reductionDescriptors, out IEnumerable<ICsvTransferablePackageReducer> reducers)
        {
            var transferableDataReducers = new List<ICsvTransferablePackageReducer>();

            // Each descriptor is offered to every factory, so one descriptor can yield several
            // reducers, ordered by descriptor and then by registration order; for example, two
            // descriptors each accepted by two factories give four reducers.
            foreach (var descriptor in reductionDescriptors)
            {
                foreach (var factory in _factories)
                {
                    if (factory.IsApplicable(descriptor, contentIdentifier))
                    {
                        transferableDataReducers.Add(factory.Create(descriptor, contentIdentifier));
                    }
                }
            }

            reducers = transferableDataReducers;
            // Returns false when nothing applied; reducers is then an empty list, not null.
            return reducers.Any();
        }
    }
}
