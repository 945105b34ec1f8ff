using System;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public abstract class BaseMimicToolDescriptor : IMimicToolDescriptor
    {
        private readonly string m_identifier;

        public string Identifier => m_identifier;

        public abstract string Text { get; }

        public virtual Image Icon => null;

        public virtual int SortIndex => 0;

        public virtual IMimicCategoryDescriptor Category => null;

        public virtual bool IsVisible => true;

        public abstract Type GetComponentType();

        protected BaseMimicToolDescriptor(string identifier)
        {
            m_identifier = identifier;
        }

        protected BaseMimicToolDescriptor(Guid identifier)
            : this(identifier.ToString())
        {
        }

        public bool Equals(IMimicToolDescriptor other)
        {
            return other is BaseMimicToolDescriptor descriptor && string.Equals(m_identifier, descriptor.m_identifier, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IMimicToolDescriptor);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(m_identifier ?? string.Empty);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
