/*
 * Base for tool descriptors that exposes one lazily created T per closed generic type through
 * Instance. Text defaults to empty and Category to null, while GetComponentType is left for each
 * subclass to supply.
 */
using System;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public abstract class GenericMimicToolDescriptor<T> : BaseMimicToolDescriptor
        where T: BaseMimicToolDescriptor, new()
    {
        private static T m_instance;

        /// <summary>
        /// Re-declared abstract so every concrete subclass must name the component type it
        /// describes.
        /// </summary>
        public abstract override Type GetComponentType();

        public override string Text
        {
            get { return String.Empty; }
        }

        public override IMimicCategoryDescriptor Category
        {
            // Gives no category unless a subclass overrides this.
            get { return null; }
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

        protected GenericMimicToolDescriptor(string identifier) : base(identifier)
        {
        }

        protected GenericMimicToolDescriptor(Guid identifier) : base(identifier)
        {
        }
    }
}
