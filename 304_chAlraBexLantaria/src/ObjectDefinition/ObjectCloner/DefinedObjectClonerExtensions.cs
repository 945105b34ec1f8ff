/*
 * Entry points for copying and cloning. The defined-object CopyFrom and Clone overloads each build
 * a new DefinedObjectCloner, so no reference state carries over between calls. The List and
 * Dictionary overloads only replace destination contents with the source's element references,
 * without cloning them.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner
{
    public static class DefinedObjectClonerExtensions
    {
        public static void CopyFrom<T>(this T destination, T source, IEnumerable<string> ignoredProperties = null, Func<Guid, IIdentifiableDefinedObject> targetItemFinder = null) where T : IDefinedObject
        {
            DefinedObjectCloner cloner = new DefinedObjectCloner(targetItemFinder);
            cloner.CopyFrom(destination, source, ignoredProperties);
        }

        public static void CopyFrom<T>(this List<T> destination, List<T> source) where T : IDefinedObject
        {
            // Null on either side leaves destination unchanged.
            if (source == null || destination == null) return;

            destination.Clear();
            destination.AddRange(source);
        }

        public static void CopyFrom<KT, TT>(this Dictionary<KT, TT> destination, Dictionary<KT, TT> source)
        {
            if (destination == null || source == null) return;
            destination.Clear();
            foreach (KeyValuePair<KT, TT> keyValuePair in source)
            {
                destination.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        /// <summary>
        /// Here cloneIds comes second, but it comes last in DefinedObjectCloner.Clone; by default
        /// the clone keeps the source's id.
        /// </summary>
        public static T Clone<T>(this T source, bool cloneIds = true, IEnumerable<string> ignoredProperties = null, Func<Guid, IIdentifiableDefinedObject> targetItemFinder = null) where T : IDefinedObject
        {
            DefinedObjectCloner cloner = new DefinedObjectCloner(targetItemFinder);
            return cloner.Clone(source, ignoredProperties, cloneIds);
        } 
    }
}
