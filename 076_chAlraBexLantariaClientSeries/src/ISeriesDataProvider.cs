/*
 * Disposable data source that command consumers register with and unregister from.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    public interface ISeriesDataProvider : IDisposable
    {
        #region Public Methods

        void RegisterCommandConsumer(ISeriesDataProviderCommandConsumer commandConsumer);

        void UnregisterCommandConsumer(ISeriesDataProviderCommandConsumer commandConsumer);

        #endregion
    }
}
