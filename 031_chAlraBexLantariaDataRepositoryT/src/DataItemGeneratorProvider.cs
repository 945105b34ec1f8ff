/*
 * Keeps a process-wide list of data item generators and picks the first registered one that
 * reports itself compatible with a data entity.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public static class DataItemGeneratorProvider
    {
        public static void RegisterDataItemGenerator(IDataItemGenerator dataItemGenerator)
        {
            m_generators.Add(dataItemGenerator);
        }

        public static IDataItemGenerator GetDataItemGenerator(IDataEntity dataEntity)
        {
            // Returns null when no registered generator is compatible.
            return m_generators.FirstOrDefault(g => g.IsCompatible(dataEntity));
        }

        private static readonly List<IDataItemGenerator> m_generators = new List<IDataItemGenerator>();
    }
}
