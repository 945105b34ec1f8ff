/*
 * Extension methods that copy IDefinedObject instances by creating a new DefinedObjectCloner on
 * each call, so no cloner state carries between calls. Clone and CreateCopy differ only in the
 * true or false passed as the last argument to the cloner's Clone. CopyFrom fills an existing
 * destination instead of returning a new object. The optional finder and the ignored property
 * names are passed through unchanged.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.Commands;

public static class DefinedObjectClonerExtensions
{
    public static T Clone<T>(this T source, Func<Guid, IIdentifiableDefinedObject>? targetItemFinder = null, IEnumerable<string>? ignoredProperties = null) where T : IDefinedObject
    {
        var cloner = new DefinedObjectCloner(targetItemFinder);
        return cloner.Clone(source, ignoredProperties, true);
    }

    public static void CopyFrom<T>(this T destination, T source, Func<Guid, IIdentifiableDefinedObject>? targetItemFinder = null, IEnumerable<string>? ignoredProperties = null) where T : IDefinedObject
    {
        var cloner = new DefinedObjectCloner(targetItemFinder);
        cloner.CopyFrom(destination, source, ignoredProperties);
    }
    public static T CreateCopy<T>(this T source, Func<Guid, IIdentifiableDefinedObject>? targetItemFinder = null, IEnumerable<string>? ignoredProperties = null) where T : IDefinedObject
    {
        var cloner = new DefinedObjectCloner(targetItemFinder);
        return cloner.Clone(source, ignoredProperties, false);
    }
}
