using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
	/// <summary>
	/// Export background worker factory manager
	/// </summary>
	/// <remarks>Need several factories, because the <see cref="Base.Design.IPerspectiveMasterComponent"/> is not unique</remarks>
	public static class ExportBackgroundWorkerFactoryManager
	{
		/// <summary>
		/// Factories are only ever added, never removed; registering the same factory twice leaves
		/// two entries in the list.
		/// </summary>
		private static readonly List<IExportBackgroundWorkerFactory> m_factories = new();

		/// <summary>
		/// Registered factories
		/// </summary>
		public static IEnumerable<IExportBackgroundWorkerFactory> Factories => m_factories.ToArray();

		/// <summary>
		/// The built-in factories are registered once, in this order; that order only settles which
		/// one wins when priorities are equal.
		/// </summary>
		static ExportBackgroundWorkerFactoryManager()
		{
			RegisterFactory(new WaveExportBackgroundWorkerFactory());
			RegisterFactory(new StaticDataExportExcelBackgroundWorkerFactory());
			RegisterFactory(new StaticDataExportCsvBackgroundWorkerFactory());
			RegisterFactory(new SpectrumExportExcelBackgroundWorkerFactory());
			RegisterFactory(new SpectrumExportCsvBackgroundWorkerFactory());
		}

		/// <summary>
		/// Register a new background worker factory 
		/// </summary>
		/// <param name="factory">Factory to register</param>
		public static void RegisterFactory(IExportBackgroundWorkerFactory factory)
		{
			m_factories.Add(factory);
		}

		/// <summary>
		/// Try to get a valid factory for a specific Export Configuration and a Perspective
		/// </summary>
		/// <param name="exportConfiguration">Export Configuration</param>
		/// <param name="dataEntity">Corresponding Perspective</param>
		/// <param name="factory">Corresponding Background worker factory</param>
		/// <returns>Result of operation</returns>
		public static bool TryGetFactory(ViewExportConfiguration exportConfiguration, IDataEntity dataEntity, out IExportBackgroundWorkerFactory factory)
		{
			// The highest priority wins among the applicable factories; OrderByDescending is
			// stable, so equal priorities keep registration order. When none apply the factory is
			// null and the result is false.
			factory = m_factories.OrderByDescending(f => f.Priority).FirstOrDefault(f => f.IsApplicable(exportConfiguration, dataEntity));
			return factory != null;
		}
	}
}
