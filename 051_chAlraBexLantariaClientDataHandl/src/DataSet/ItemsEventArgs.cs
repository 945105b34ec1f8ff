namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System;
using System.Collections.Generic;

/// <summary>
/// Defines the <see cref="ItemsEventArgs{T}" />.
/// </summary>
/// <typeparam name="T">.</typeparam>
public class ItemsEventArgs<T>(IEnumerable<T> items, EventType eventType) : EventArgs where T : ILantariaItem
{
    #region Fields

    /// <summary>
    /// The null check happens when the object is built, so Items never returns null. Handlers get
    /// the same sequence that was passed in, not a copy.
    /// </summary>
    private readonly IEnumerable<T> m_items = items ?? throw new ArgumentNullException(global::StringTable.Get(16847));

    #endregion

    #region Properties

    /// <summary>
    /// Gets the Items.
    /// </summary>
    public IEnumerable<T> Items => this.m_items;

    /// <summary>
    /// Gets the EventType.
    /// </summary>
    public EventType EventType { get; private set; } = eventType;

    #endregion
}
