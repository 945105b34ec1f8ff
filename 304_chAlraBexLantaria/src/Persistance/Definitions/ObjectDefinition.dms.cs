using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public ObjectDefinition(string name, Func<T, TU> getItem, Action<T, TU> setItem, bool? isPrimaryObject = null, bool? isReferencable = null, bool? isSerializable = null, bool? isComposition = null, bool? isConfigType = null, bool? referenceRestriction = null, bool? isBidirectional = null, bool? valueRestriction = null)
            : this(name, getItem, setItem, isComposition ?? !(isReferencable ?? false), false, false, isSerializable ?? true)
        {
        }
    }
}
