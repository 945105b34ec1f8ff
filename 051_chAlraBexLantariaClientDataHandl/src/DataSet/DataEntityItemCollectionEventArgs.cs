namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

using System;
using System.Collections.Generic;

/// <summary>
/// Defines the <see cref="DataEntityItemCollectionEventArgs" />.
/// </summary>
public class DataEntityItemCollectionEventArgs(IEnumerable<IDataEntityItemCollection> entities) : EventArgs
{
    /// <summary>
    /// The null check happens when the object is built, so Entities never returns null.
    /// </summary>
    private readonly IEnumerable<IDataEntityItemCollection> m_entities = entities ?? throw new ArgumentNullException(global::StringTable.Get(16560));

    /// <summary>
    /// Gets the Entities.
    /// </summary>
    public IEnumerable<IDataEntityItemCollection> Entities => this.m_entities;
}
