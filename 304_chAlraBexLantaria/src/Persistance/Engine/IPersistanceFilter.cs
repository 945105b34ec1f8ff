using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine;

/// <summary>
/// Interface describing a filter that can be applied while persisting an object.
/// </summary>
public interface IPersistanceFilter
{
    /// <summary>
    /// Gets the type that is applicable for this filter to work on.
    /// </summary>
    Type ApplicableType { get; }

    /// <summary>
    /// Returns true if the object given must be skipped during persistance.
    /// </summary>
    /// <param name="toFilter">The object to filter.</param>
    /// <param name="objectName">The name of the object beeing filtered.</param>
    /// <returns>True if the object must be filtered out.</returns>
    bool Filter(object toFilter, string objectName);
}
