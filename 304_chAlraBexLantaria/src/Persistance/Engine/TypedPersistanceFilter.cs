/*
 * Base for filters bound to one class type: it records T as ApplicableType and turns the untyped
 * Filter call into a typed one, passing null when the object is not a T.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public abstract class TypedPersistanceFilter<T> : IPersistanceFilter where T : class
    {
        protected TypedPersistanceFilter()
        {   
          ApplicableType = typeof(T);
        }

        public Type ApplicableType { get; protected set; }

        protected abstract bool Filter(T toFilter, string name);

        public bool Filter(object toFilter, string objectName)
        {
            var filterObject = toFilter as T;

            return Filter(filterObject, objectName);
        }
    }
}
