/*
 * Abstract base for series factories that adds one protected helper, UseSharedData, to the three
 * ISeriesFactory members that subclasses must implement. Subclasses call the helper in
 * CreateSeries to choose the flag passed to the item-collection getter.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public abstract class SeriesFactory : ISeriesFactory
	{
		#region Public methods

		#region ISeriesFactory interface implementation

		public abstract int GetFactoryPriority();

		public abstract bool IsApplicable(SeriesDocumentModel seriesDocumentModel, 
		                                  ILantariaEntity[] entities, 
		                                  IEntitySeriesDataIdentifier identifier);

		public abstract IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel, 
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier,
			IAnalysisParameterManager analysisParameterManager, 
			StateItemCollection stateItemCollection);

		#endregion

		#endregion

		#region Protected methods

	    /// <summary>
	    /// Returns false only when the plot is not live and its model implements
	    /// IPlotModelSpeedSmartLoaderCompatible with IsSpeedSmartLoaderRequired set. A live plot,
	    /// or a model not implementing that interface, always gets true.
	    /// </summary>
	    protected bool UseSharedData(SeriesDocumentModel seriesDocumentModel)
	    {
	        if (!seriesDocumentModel.IsLiveData)
	        {
                var speedSmartLoaderModel = seriesDocumentModel as IPlotModelSpeedSmartLoaderCompatible;
                if (speedSmartLoaderModel != null && speedSmartLoaderModel.IsSpeedSmartLoaderRequired)
                {
                    return false;
                }
	        }

	        return true;
	    }

	    #endregion
	}
}
