using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    /// <summary>
    /// Interface for accessing a collection of <c>ILantariaDataItem</c> instances, which are associated with an
    /// <c>IDataEntity</c> instance.
    /// </summary>
    public interface IDataEntityItemCollection : IItemCollection<ILantariaDataItem>
    {
        /// <summary>
        /// Gets the collection, which contains this instance.
        /// </summary>
        IDataItemSet DataItemSet { get; }

        /// <summary>
        /// Gets the data entity is associated with this instance.
        /// </summary>
        IDataEntity ActiveEntity { get; }

        /// <summary>
        /// Gets an enumerable collection of <c>ILantariaDataItem</c> instances, stored in this object.
        /// </summary>
        IEnumerable<ILantariaDataItem> DataItems { get; }
    }
}
