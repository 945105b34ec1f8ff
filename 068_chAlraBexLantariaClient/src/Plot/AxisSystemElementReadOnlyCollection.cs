using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// Read-only copy of the per-mode element lists of the wrapped collection, taken when it is
/// made, without its mutators.
/// </summary>
public class AxisSystemElementReadOnlyCollection(AxisSystemElementCollection collection)
{
    private readonly Dictionary<YAxisMode, IAxisSystemElement[]> m_collection = (collection ?? throw new ArgumentNullException(nameof(collection))).ToDictionary(yAxisMode => yAxisMode, yAxisMode => collection[yAxisMode].ToArray());

    public IEnumerable<IAxisSystemElement> this[YAxisMode yAxisMode] => m_collection[yAxisMode];
}
