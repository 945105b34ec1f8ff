using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.ReferenceSolver;

/// <summary>
/// Interface describing a solver able to solve persistance object referencing
/// request.
/// </summary>
public interface IReferenceSolver
{
    /// <summary>
    /// Tries to resolve the reference to an object based on it's unique id.
    /// </summary>
    /// <param name="id">The unique id of the object to find.</param>
    /// <param name="resolvedObject">
    /// The object that was found, or null if not it was not able to be resolved.
    /// Please ensure a null check is performed before usage of the retreived
    /// object from this method.
    /// </param>
    /// <returns>A boolean indicating whether or not the requested object could be resolved.</returns>
    bool TryResolveReference(Guid id, out object resolvedObject);
}
