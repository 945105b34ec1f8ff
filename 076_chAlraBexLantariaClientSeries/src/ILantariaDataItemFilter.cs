namespace ch.AlraBex.Lantaria.Client.Series
{
    using System.Collections.Generic;

    //------------------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    /// <summary>
    /// A test that decides which data items a series takes in.
    /// </summary>
    public interface ILantariaDataItemFilter
    {
        #region Public Methods

        /// <summary>
        ///     Check whether a given data item is valid for this dataItemFilter.
        /// </summary>
        /// <param name="dataItem">Item to be validated.</param>
        /// <returns>
        ///     True if the item is valid for this <see cref="ILantariaDataItemFilter" />,
        ///     False otherwise.
        /// </returns>
        bool IsValid(ILantariaDataItem dataItem);

        /// <summary>
        ///     Return the list of all valid dataItems from the collection of dataItems
        ///     given as a value.
        /// </summary>
        /// <returns>List of all valid dataItems</returns>
        IEnumerable<ILantariaDataItem> FilterDataItems(IEnumerable<ILantariaDataItem> dataItems);

        #endregion
    }
}
