using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public ObjectDefinition(string name, Func<T, TU> getItem, Action<T, TU> setItem, bool? isRequiredForEquality = null, bool? storePersistedIdAsPrimaryKey = null, bool? notBrowsable = null, bool? usesDefaultValue = null, bool? includeRawValue = null)
            : this(name, getItem, setItem, true)
        {
        }
    }
}
