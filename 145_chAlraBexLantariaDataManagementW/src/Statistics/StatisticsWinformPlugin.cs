/*
 * Holds the statistics source type descriptors a plugin contributes; the type-selection wizard
 * page reads them from each plugin whose Statistics value is set.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Winform.Statistics
{
    public class StatisticsWinformPlugin
    {
        public IEnumerable<IGuiDataRepositoryStatisticsSourceTypeDescriptor> StatisticsSourceTypeDescriptors { get; private set; }

        public StatisticsWinformPlugin(IEnumerable<IGuiDataRepositoryStatisticsSourceTypeDescriptor> statisticsSourceTypeDescriptors)
        {
            StatisticsSourceTypeDescriptors = statisticsSourceTypeDescriptors;
        }
    }
}
