/*
 * Collects counter names with their types for LantariaPerformanceCounterCategory, which creates
 * one counter per description and checks an existing category against these names. The second Add
 * overload also records the instance name of a shared global counter for that name, which makes
 * the category hand out composed counters for it.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria;

public partial class LantariaPerformanceCounterDescriptionCollection
{
    private readonly Dictionary<string, PerformanceCounterType> m_performanceCounterDescription = new Dictionary<string, PerformanceCounterType>();
    private readonly Dictionary<string, string> m_globalPerformanceCounter = new Dictionary<string, string>();

    internal Dictionary<string, PerformanceCounterType> PerformanceCounterDescriptions
    {
        get { return m_performanceCounterDescription; }
    }

    internal Dictionary<string, string> GlobalPerformanceCounter
    {
        get { return m_globalPerformanceCounter; }
    }

    public void Add(string name, PerformanceCounterType counterType)
    {
        if (m_performanceCounterDescription.ContainsKey(name))
        {
            throw new ArgumentException("performance counter already has this name.");
        }

        m_performanceCounterDescription.Add(name, counterType);
    }

    public void Add(string name, PerformanceCounterType counterType, string? globalCounterInstanceName)
    {
        // A repeated name throws before either dictionary changes, so both dictionaries stay in
        // step.
        if (m_performanceCounterDescription.ContainsKey(name))
        {
            throw new ArgumentException("performance counter already has this name.");
        }

        m_performanceCounterDescription.Add(name, counterType);
        m_globalPerformanceCounter.Add(name, globalCounterInstanceName);
    }
}
