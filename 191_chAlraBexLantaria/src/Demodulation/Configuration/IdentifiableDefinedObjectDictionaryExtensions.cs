namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

using ch.AlraBex.Lantaria.Persistance.Definitions;

internal static class IdentifiableDefinedObjectDictionaryExtensions
{
    public static void AddIdentifiableDefinedObjectToDictionary<TEntity>(this Dictionary<Guid, TEntity> entities, IIdentifiableDefinedObject definedObject) where TEntity : class
    {
        if (definedObject is TEntity entity && !entities.ContainsKey(definedObject.Id))
        {
            entities.Add(definedObject.Id, entity);
        }
    }
}
