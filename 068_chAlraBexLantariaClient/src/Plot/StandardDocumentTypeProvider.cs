using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <remarks>This class contains all the standard plot types. When a new document type 
	/// should be available, it has to be added to this list. 
	/// <para>The idea of this class is to be able to songle out some 
	/// internal documents e.g. SensorCheckPlot for common plot types.</para>
	/// </remarks>
	public static class StandardDocumentTypeProvider
	{
		/// <summary>
		/// Filled by the property initialisers below in the order they are declared, which is the
		/// order AllDocumentTypes returns.
		/// </summary>
		private static readonly List<IDocumentType> m_allDocumentTypes = new List<IDocumentType>();
		
		/// <summary>
		/// Registers the smart loaders before adding the type, so every listed type already has its
		/// loaders in place.
		/// </summary>
		private static IDocumentType AddDocumentType (IDocumentType documentType)
		{
			documentType.RegisterDocumentSmartLoaders();
			m_allDocumentTypes.Add(documentType);
			return documentType;
		}

		/// <summary>
		/// Gets the TrendPlotType
		/// </summary>
		public static IDocumentType TrendPlotType { get; } = AddDocumentType(new TrendPlotType());

        /// <summary>
        /// Gets the BodePlotType
        /// </summary>
        public static IDocumentType BodePlotType { get; } = AddDocumentType(new BodePlotType());

		/// <summary>
		/// Gets the SpectrumPlotType
		/// </summary>
		public static IDocumentType SpectrumPlotType { get; } = AddDocumentType(new SpectrumPlotType());

		/// <summary>
		/// Gets the PolarPlotType
		/// </summary>
		public static IDocumentType PolarPlotType { get; } = AddDocumentType(new PolarPlotType());

		/// <summary>
		/// Gets the PolarWaveformPlotType
		/// </summary>
		public static IDocumentType PolarWaveformPlotType { get; } = AddDocumentType(new PolarWaveformPlotType());

		/// <summary>
		/// Gets the CorrelationPlotType
		/// </summary>
		public static IDocumentType CorrelationPlotType { get; } = AddDocumentType(new CorrelationPlotType());

		/// <summary>
		/// Gets the WaterfallCascadePlotType
		/// </summary>
		public static IDocumentType WaterfallCascadePlotType { get; } = AddDocumentType(new WaterfallCascadePlotType());

		/// <summary>
		/// Gets the WaveformPlotType
		/// </summary>
		public static IDocumentType WaveformPlotType { get; } = AddDocumentType(new WaveformPlotType());

		/// <summary>
		/// Gets the ShaftCenterlinePlotType
		/// </summary>
		public static IDocumentType ShaftCenterlinePlotType { get; } = AddDocumentType(new ShaftCenterlinePlotType());

		/// <summary>
		/// Gets the OrbitPlotType
		/// </summary>
		public static IDocumentType OrbitPlotType { get; } = AddDocumentType(new OrbitPlotType());

		/// <summary>
		/// Gets the CorbitPlotType
		/// </summary>
		public static IDocumentType CorbitPlotType { get; } = AddDocumentType(new CorbitPlotType());

		/// <summary>
		/// Gets the SpectrogramPlotType
		/// </summary>
		public static IDocumentType SpectrogramPlotType { get; } = AddDocumentType(new SpectrogramPlotType());

		/// <summary>
		/// Gets the TablePlotType
		/// </summary>
		public static IDocumentType TablePlotType { get; } = AddDocumentType(new TablePlotType());

		/// <summary>
		/// Gets the BarPlotType
		/// </summary>
		public static IDocumentType BarPlotType { get; } = AddDocumentType(new BarPlotType());

		/// <summary>
		/// Gets the LongWaveformPlotType
		/// </summary>
		public static IDocumentType LongWaveformPlotType { get; } = AddDocumentType(new LongWaveformPlotType());
		
		/// <summary>
		/// Gets the SpiderPlotType
		/// </summary>
		public static IDocumentType SpiderPlotType { get; } = AddDocumentType(new SpiderPlotType());

		/// <summary>
		/// Gets an IEnumerable containing all document types
		/// </summary>
		public static IEnumerable<IDocumentType> AllDocumentTypes
		{
			get
			{
				// Returns the list itself, so callers could cast it back and change it.
				return m_allDocumentTypes;
			}
		}
	}
}
