/*
 * Keeps a process-wide list of monitoring section factories and picks the one that reports itself
 * applicable to a given processing block.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

    public static class MonitoringSectionFactoryManager
    {
        private static readonly List<IMonitoringSectionFactory> _factories = new List<IMonitoringSectionFactory>();

        public static void RegisterFactory(IMonitoringSectionFactory monitoringSectionFactory)
        {
            // Registering the same factory twice throws InvalidOperationException; Contains
            // compares with Equals.
            if (_factories.Contains(monitoringSectionFactory))
            {
                throw new InvalidOperationException();
            }

            _factories.Add(monitoringSectionFactory);
        }

        public static bool TryGetFactory(IProcessingBlock processingBlock, out IMonitoringSectionFactory monitoringSectionFactory)
        {
            // SingleOrDefault returns null when none applies and throws InvalidOperationException
            // when more than one does, so the applicable factories must not overlap.
            monitoringSectionFactory = _factories.SingleOrDefault(a => a.IsApplicable(processingBlock));

            return monitoringSectionFactory != null;
        }
    }
}
