/*
 * Keeps one static list of export-info factories, seeded by the static constructor with six
 * built-in ones, and picks the factory for a given data entity. RegisterFactory appends more.
 * TryGetFactory returns false with a null factory when no registered factory accepts the entity.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ExportDataInfoFactoryManager
    {
        private static readonly List<IExportDataInfoFactory> m_factories;

        static ExportDataInfoFactoryManager()
        {
            m_factories = new List<IExportDataInfoFactory>();

            RegisterFactory(new ScalarExportDataInfoFactory());
            RegisterFactory(new VectorExportDataInfoFactory());
            RegisterFactory(new FrequencyLineExportDataInfoFactory());
            RegisterFactory(new PhasorExportDataInfoFactory());
            RegisterFactory(new WaveformPointExportDataInfoFactory());
            RegisterFactory(new SpectrumExportDataInfoFactory());
        }

        public static void RegisterFactory(IExportDataInfoFactory factory)
        {
            m_factories.Add(factory);
        }

        public static bool TryGetFactory(IDataEntity dataEntity, out IExportDataInfoFactory factory)
        {

            // The highest priority wins among applicable factories. OrderByDescending is a stable
            // sort, so ties such as scalar and spectrum at 10 fall back to registration order, and
            // the factory registered earlier is tried first.
            factory = m_factories.OrderByDescending(f => f.Priority).FirstOrDefault(f => f.IsApplicable(dataEntity));
            return factory != null;
        }
    }
}
