/*
 * Groups persistence filters by the type each applies to and answers whether an object under a
 * given name is filtered. Filters sit in a set per ApplicableType, so registering one filter twice
 * keeps a single entry. IsFiltered matches every registered type the object is an instance of,
 * base types and interfaces included, and is true once any filter in those sets returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine;

public class PersistanceFilterSet
{
  private readonly Dictionary<Type, HashSet<IPersistanceFilter>> m_registeredFilters = new();

  public PersistanceFilterSet()
  {  
  }
  
  public PersistanceFilterSet(IPersistanceFilter filter)
  {   
    RegisterFilter(filter);
  }
  
  public PersistanceFilterSet(IEnumerable<IPersistanceFilter> filters)
  {
    foreach (var filter in filters)
    {
      RegisterFilter(filter);
    }
  }

  public void RegisterFilter(IPersistanceFilter filter)
  {
    if (filter == null)
    {
      throw new ArgumentNullException("filter");
    }

    HashSet<IPersistanceFilter> filters;
    if (!m_registeredFilters.TryGetValue(filter.ApplicableType, out filters))
    {
      filters = new HashSet<IPersistanceFilter>();
      m_registeredFilters.Add(filter.ApplicableType, filters);
    }

    filters.Add(filter);
  }

  public void UnregisterFilter(IPersistanceFilter filter)
  {
    if (filter == null)
    {
      throw new ArgumentNullException("filter");
    }
    
    HashSet<IPersistanceFilter> filters;
    // Unregistering a filter that was never registered does nothing; an emptied set stays in the
    // dictionary.
    if (m_registeredFilters.TryGetValue(filter.ApplicableType, out filters))
    {
      filters.Remove(filter);
    }
  }

  public bool IsFiltered(object objectToFilter, string name)
  {
    var matchingFilters = m_registeredFilters.Where(fs => fs.Key.IsInstanceOfType(objectToFilter));
    // A null object is never filtered; the && stops before the lazy Where is enumerated, so no
    // filter runs.
    return objectToFilter != null && matchingFilters.Any(fs => fs.Value.Any(f => f.Filter(objectToFilter, name)));
  }
}
