using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public bool IsComplexValue { get; protected set; }

        public ObjectDefinition(string name, Func<T, TU> getItem, Action<T, TU> setItem, bool? isComplexValue = null, bool? isPublic = null)
            : this(name, getItem, setItem, true)
        {
            IsComplexValue = isComplexValue ?? false;
            IsPublic = isPublic ?? false;
        }
    }
}
