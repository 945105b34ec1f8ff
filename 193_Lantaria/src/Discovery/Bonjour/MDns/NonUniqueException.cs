using System;
using System.Collections.Generic;
using System.Linq;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.MDns;

/// <summary>
/// Exception thrown when more than one resource matching the given search are found.
/// </summary>
public class NonUniqueException : Exception
{
    /// <summary>
    /// A copy made in the constructor, so later changes to the caller's collection do not affect
    /// it.
    /// </summary>
    public IEnumerable<IResource> ExistingResources { get; private set; }
    public NonUniqueException(IEnumerable<IResource> resources) : base("More than one resource matching the given description was already registered and unique restriction is used.")
    {
        // ToList copies the resources at once, so a lazy query is not run again each time the
        // property is read.
        ExistingResources = resources.ToList();
    }
}
