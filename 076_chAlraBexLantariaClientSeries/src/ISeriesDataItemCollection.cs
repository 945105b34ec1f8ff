/*
 * Holds the data items of one series as a disposable enumerable, with its own Guid and a data
 * entity identifier. HandleChange takes added, removed and updated items in a single call.
 * ItemsChanged carries a multiple-items argument of data items. Clear has ItemsClearing and
 * ItemsCleared events alongside it, and BeginNotifications and EndNotifications sit beside the
 * NotificationsBegin and NotificationsEnd events.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    using System.Collections.Generic;

    //------------------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    public interface ISeriesDataItemCollection : IEnumerable<ILantariaDataItem>, IDisposable
    {
        #region Events

        event EventHandler<ISeriesDataItemCollection, MultipleItemsEventArgs<ILantariaDataItem>>  ItemsChanged;

        event EventHandler<ISeriesDataItemCollection, EventArgs>                          ItemsClearing;

        event EventHandler<ISeriesDataItemCollection, EventArgs>                          ItemsCleared;

        event EventHandler<ISeriesDataItemCollection, EventArgs>                          NotificationsBegin;

        event EventHandler<ISeriesDataItemCollection, EventArgs>                          NotificationsEnd;

        #endregion

        #region Public Properties

        Guid Id { get; }

        IDataEntitySeriesDataIdentifier SeriesDataEntityDataIdentifier { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// All three change sets are passed together in one call, so one call can cover additions,
        /// removals and updates at once.
        /// </summary>
        void HandleChange(IEnumerable<ILantariaDataItem> addedDataItems,
                          IEnumerable<ILantariaDataItem> removedDataItems,
                          IEnumerable<ILantariaDataItem> updatedDataItems);

        void Clear();

        void BeginNotifications();

        void EndNotifications();

        #endregion
    }
}
