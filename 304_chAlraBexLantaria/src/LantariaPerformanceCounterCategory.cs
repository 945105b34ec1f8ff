/*
 * Sets up one multi-instance performance counter category, named from a base name, and hands out
 * counters in it. The constructor checks whether the category exists and deletes it when any
 * described counter is missing. It then recreates the category from the descriptions and opens one
 * shared counter per global entry. CreateCounterInstance cleans the instance name and opens a
 * writable counter. It wraps it as a composed counter when the counter name has a global counter,
 * otherwise as a single one, and then raises CounterInstanceAdded. Any setup failure leaves the
 * category null, and from then on callers get counters that do nothing instead of exceptions.
 */
using System.Diagnostics;
using System.Security;

namespace ch.AlraBex.Lantaria;

public class LantariaPerformanceCounterCategory : IDisposable
{

    private static readonly Logger
    _logger = LoggerProvider.GetLogger("LantariaCommon.LantariaPerformanceCounterCategory");

    /// <summary>
    /// Example: a base name of "Hub" gives the category "CymeDor - Hub".
    /// </summary>
    private const string CATEGORY_NAME_PATTERN = "CymeDor - {0}";

    /// <summary>
    /// Null whenever setup failed; CreateCounterInstance checks it to decide whether to return
    /// no-effect counters.
    /// </summary>
    private PerformanceCounterCategory? m_category;
    private readonly bool m_categoryExists;
    private readonly List<CounterCreationData> m_counterCreationData = new List<CounterCreationData>();
    /// <summary>
    /// Shared counters keyed by counter name; each composed counter created for that name receives
    /// the same object.
    /// </summary>
    private readonly Dictionary<string, PerformanceCounter> m_globalCounters = new Dictionary<string, PerformanceCounter>();
    private readonly string m_categoryName;

    public event EventHandler<LantariaPerformanceCounterCategory, EventArgs<IPerformanceCounter>>? CounterInstanceAdded;

    public LantariaPerformanceCounterCategory(string categoryName, LantariaPerformanceCounterDescriptionCollection counterCollection)
    {
        if (counterCollection == null)
        {
            throw new ArgumentNullException("counterCollection");
        }

        m_categoryName = GetCategoryName(categoryName);

        try
        {
            // Each early return below leaves m_category null, so the rest of setup is skipped and
            // every later counter request yields a no-effect counter.
            m_categoryExists = PerformanceCounterCategory.Exists(m_categoryName);
        }
        catch (FormatException fe)
        {
            _logger.Warning(fe, "The performance counters for this app have not yet backups: " + m_categoryName);
            m_categoryExists = false;
            m_category = null;
            return;
        }
        catch (Exception exception)
        {
            _logger.Warning(exception, "exception counter category : " + m_categoryName + " : " + "This application will not be able to be monitored.");
            m_categoryExists = false;
            m_category = null;
            return;
        }

        if (m_categoryExists)
        {
            try
            {
                // Looked up by exact, case-sensitive name match among all categories on the
                // machine.
                m_category = PerformanceCounterCategory.GetCategories().
                                 FirstOrDefault(c => c.CategoryName.Equals(m_categoryName));
            }
            catch (Exception e)
            {
                _logger.Warning(e, "This application will not be able to be monitored.");
                m_categoryExists = false;
                m_category = null;
                return;
            }


            // A category missing any described counter is deleted so that the block below
            // recreates it with the full set.
            if (ContainsAllCounters(counterCollection.PerformanceCounterDescriptions.Keys) == false)
            {
                try
                {
                    PerformanceCounterCategory.Delete(m_categoryName);
                    m_categoryExists = false;
                }
                catch (Exception exception)
                {
                    _logger.Warning(exception, "exception removing the category} : : " + m_categoryName + " : " + "This application will not be able to be monitored.");
                    m_categoryExists = false;
                    m_category = null;
                    return;
                }
            }
        }

        // Reached both when the category never existed and when it was just deleted. Create sets
        // m_category, or leaves it null on failure.
        if (m_categoryExists == false)
        {
            foreach (var counterDescription in counterCollection.PerformanceCounterDescriptions)
            {
                RegisterCounter(counterDescription.Key, counterDescription.Value);
            }

            Create();
        }


        if (m_category != null)
        {
            // Each global entry maps a counter name to the instance name its shared counter uses.
            // Entries whose counter cannot be opened are skipped, so instances of that name then
            // get single counters.
            foreach (var globalPerformanceCounter in counterCollection.GlobalPerformanceCounter)
            {
                var counter = CreateCounter(m_category, globalPerformanceCounter.Key, globalPerformanceCounter.Value);

                if (counter != null)
                {
                    m_globalCounters.Add(globalPerformanceCounter.Key, counter);
                }
            }
        }
    }

    /// <summary>
    /// Returns a no-effect counter instead of throwing when the category is missing, the counter
    /// cannot be opened or anything else fails. This includes a null instance name rejected by
    /// SanitizeInstanceName. The event is raised only for real counters. Note the argument order:
    /// displayedName becomes the counter's Name and moduleDisplayName its ModuleName.
    /// </summary>
    public IPerformanceCounter CreateCounterInstance(string counterName, string instanceName, 
                                                     double? minimumValue = null, double? maximumValue = null,
                                                     string? unit = null, string? displayedName = null, string? moduleDisplayName = null)
    {
        try
        {
            if (m_category == null)
            {
                return new LantariaNoEffectPerformanceCounter();
            }

            instanceName = SanitizeInstanceName(instanceName);

            var counter = CreateCounter(m_category, counterName, instanceName);

            if (counter == null)
            {
                return new LantariaNoEffectPerformanceCounter();
            }

            if (m_globalCounters.ContainsKey(counterName))
            {
                var counters = new LantariaComposedPerformanceCounter(counter, m_globalCounters[counterName], minimumValue, maximumValue, unit, moduleDisplayName, displayedName);

                CounterInstanceAdded?.Invoke(this, new EventArgs<IPerformanceCounter>(counters));

                return counters;
            }

            var singleCounter = new LantariaPerformanceCounter(counter, minimumValue, maximumValue, unit, moduleDisplayName, displayedName);

            CounterInstanceAdded?.Invoke(this, new EventArgs<IPerformanceCounter>(singleCounter));

            return singleCounter;
        }
        catch (Exception e)
        {
            _logger.Warning(e, "exception creating the performance counter instance : " + counterName + " for : " + instanceName);
            return new LantariaNoEffectPerformanceCounter();
        }
    }

    /// <summary>
    /// Removes the counter category from the system
    /// </summary>
    public void Dispose()
    {
        // Deleting the category is machine-wide. Counters handed out earlier are not disposed
        // here, and a failure is only logged.
        try
        {
            PerformanceCounterCategory.Delete(m_categoryName);
        }
        catch (Exception e)
        {
            _logger.Error(e, "exception cleaning the performance counter on disposing");
        }
    }

    /// <summary>
    /// Returns true only if the category exists and every name is found; an empty name list gives
    /// true. A lookup that throws is logged and counted as missing, which makes the constructor
    /// delete and recreate the category.
    /// </summary>
    private bool ContainsAllCounters(IEnumerable<string> counterNames)
    {
        if (m_categoryExists)
        {
            foreach (var counterName in counterNames)
            {
                var exists = false;
                try
                {
                    exists = PerformanceCounterCategory.CounterExists(counterName, m_categoryName);
                }
                catch (Exception exception)
                {
                    _logger.Warning(exception, "exception counter : " + counterName + " for : " + m_categoryName);
                }

                if (!exists)
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    private void RegisterCounter(string counterName, PerformanceCounterType counterType)
    {
        // Only collected here, with an empty help text; nothing reaches the system until Create
        // builds the whole category at once.
        m_counterCreationData.Add(new CounterCreationData(counterName, "", counterType));
    }

    private void Create()
    {
        try
        {
            var collection = new CounterCreationDataCollection(m_counterCreationData.ToArray());
            // Created as multi-instance so each CreateCounterInstance call can add its own named
            // instance of the same counters.
            m_category = PerformanceCounterCategory.Create(m_categoryName, "", PerformanceCounterCategoryType.MultiInstance, collection);
        }
        catch (UnauthorizedAccessException ae)
        {
            _logger.Warning(ae, "the process does not have enough right to create category :" + m_categoryName + " : " + "This application will not be able to be monitored.");
            m_category = null;
        }
        catch (SecurityException se)
        {
            _logger.Warning(se, "the process does not have enough right to create category :" + m_categoryName + " : " + "This application will not be able to be monitored.");
            m_category = null;
        }
        catch (Exception e)
        {
            _logger.Error(e, "This application will not be able to be monitored");
            m_category = null; // prevent not being able to check performance counters.
        }
    }

    /// <summary>
    /// Opens a writable counter (read-only flag false), which increments and RawValue writes need.
    /// Instance names longer than 127 characters are passed through Truncate(127) first. A failure
    /// is logged and gives null, which callers turn into a no-effect counter or skip.
    /// </summary>
    private static PerformanceCounter? CreateCounter(PerformanceCounterCategory category, string counterName, string instanceName)
    {
        if (instanceName.Length > 127)
        {
            instanceName = instanceName.Truncate(127);
        }

        try
        {
            return new PerformanceCounter(category.CategoryName, counterName, instanceName, false);
        }
        catch (Exception exception)
        {
            _logger.Warning(exception, "exception creating the counter for : " + counterName + " : " + " for : " + instanceName, exception);
        }

        return null;
    }

    private static string GetCategoryName(string baseName)
    {
        return string.Format(CATEGORY_NAME_PATTERN, baseName);
    }

    private string SanitizeInstanceName(string instanceName)
    {
        if (instanceName == null)
        {
            throw new ArgumentNullException("instanceName");
        }
        // Rewrites brackets and separators, e.g. "job(1)#a/b\c" becomes "job[1]_a_b_c".
        instanceName = instanceName.Replace('(', '[');
        instanceName = instanceName.Replace(')', ']');
        instanceName = instanceName.Replace('#', '_');
        instanceName = instanceName.Replace('/', '_');
        instanceName = instanceName.Replace('\\', '_');
        return instanceName;
    }
}
