using System.Collections;
using System.Diagnostics;

namespace ch.AlraBex.Lantaria;

public partial class LantariaPerformanceCounterDescriptionCollection : IEnumerable<KeyValuePair<string, PerformanceCounterType>>
{
    public IEnumerator<KeyValuePair<string, PerformanceCounterType>> GetEnumerator()
    {
        return m_performanceCounterDescription.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
