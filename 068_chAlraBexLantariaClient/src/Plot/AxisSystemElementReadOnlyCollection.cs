using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// Read-only view that exposes the per-mode element lists of the wrapped collection without its
/// mutators.
/// </summary>
public class AxisSystemElementReadOnlyCollection(AxisSystemElementCollection collection)
{
    private readonly AxisSystemElementCollection m_collection = collection ?? throw new ArgumentNullException(nameof(collection));

    public IEnumerable<IAxisSystemElement> this[YAxisMode yAxisMode] => m_collection[yAxisMode];
}
