/*
 * Keeps one shared registry of sub-plot managers keyed by their Id and picks the manager that
 * handles a given document model. The static constructor creates Instance and then registers the
 * built-in managers, so every caller finds them already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SubPlotManagerFactory
    {
        static SubPlotManagerFactory()
        {
            // Instance has to be set before RegisterLocalFactory runs, since that method registers
            // through Instance.
            Instance = new SubPlotManagerFactory();
            RegisterLocalFactory();
        }

        public static SubPlotManagerFactory Instance { get; }

        public void Register(ISubPlotManager subPlotManager)
        {
            if (subPlotManager is null)
            {
                throw new ArgumentNullException(nameof(subPlotManager));
            }

            // The shown managers use a fixed Guid per class, so registering another instance of
            // one of them fails here.
            if (m_subPlotManagers.ContainsKey(subPlotManager.Id))
            {
                throw new ArgumentException(Resources.EXCEPTION_DUPLICATE_KEY_ENTRY);
            }

            m_subPlotManagers[subPlotManager.Id] = subPlotManager;
        }

        public void Unregister(ISubPlotManager subPlotManager)
        {
            if (subPlotManager is null)
            {
                throw new ArgumentNullException(nameof(subPlotManager));
            }

            if (!m_subPlotManagers.ContainsKey(subPlotManager.Id))
            {
                throw new ArgumentException(Resources.EXCEPTION_KEY_NOT_FOUND);
            }

            m_subPlotManagers.Remove(subPlotManager.Id);
        }

        public ISubPlotManager GetSubPlotManager(SeriesDocumentModel seriesDocumentModel)
        {
            // Managers are tried from highest Priority down, and the first whose CanManage accepts
            // the model wins. So the long-waveform manager (200) is asked before the polar and
            // spectrum managers (100), and null is returned when none accepts.
            return m_subPlotManagers.Values.OrderByDescending(pm => pm.Priority).FirstOrDefault(pm => pm.CanManage(seriesDocumentModel));
        }

        private readonly Dictionary<Guid, ISubPlotManager> m_subPlotManagers = new Dictionary<Guid, ISubPlotManager>();

        private static void RegisterLocalFactory()
        {
            Instance.Register(new BaseSubPlotManager());
            Instance.Register(new CorrelationSubPlotManager());
            Instance.Register(new SpectrumSubPlotManager());
            Instance.Register(new AbsoluteOrbitSubPlotManager());
            Instance.Register(new LongWaveformSubPlotManager());
            Instance.Register(new PolarSubPlotManager());
        }
    }
}
