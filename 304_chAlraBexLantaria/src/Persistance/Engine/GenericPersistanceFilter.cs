/*
 * Wraps a caller-supplied delegate as a typed persistence filter: each Filter call on a T and its
 * name returns what the delegate returns.
 */
using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public class GenericPersistanceFilter<T> : TypedPersistanceFilter<T> where T : class
    {
        private readonly Func<T, string, bool> m_filterFunc;

        public GenericPersistanceFilter(Func<T, string, bool> filterFunc)
        {
            m_filterFunc = filterFunc;
        }

        protected override bool Filter(T toFilter, string name)
        {
            return m_filterFunc.Invoke(toFilter, name);
        }
    }
}
