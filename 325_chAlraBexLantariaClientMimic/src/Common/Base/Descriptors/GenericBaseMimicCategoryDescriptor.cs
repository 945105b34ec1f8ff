/*
 * Gives each category descriptor subclass one lazily created shared instance through Instance, and
 * a Text that defaults to the empty string; the identifier goes straight to the base constructor.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public class GenericBaseMimicCategoryDescriptor<T> : BaseMimicCategoryDescriptor
        where T:BaseMimicCategoryDescriptor, new()
    {
        /// <summary>
        /// C# keeps one static field per closed generic type, so each T gets its own cached
        /// instance.
        /// </summary>
        private static T m_instance;

        public override string Text
        {
            get { return String.Empty; }
        }

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new T();
                }
                return m_instance;
            }
        }

        public GenericBaseMimicCategoryDescriptor(string identifier)
            : base(identifier)
        {

        }
    }
}
