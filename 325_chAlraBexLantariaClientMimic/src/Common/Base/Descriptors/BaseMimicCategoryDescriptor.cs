using System;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public abstract class BaseMimicCategoryDescriptor : IMimicCategoryDescriptor
    {
        private readonly string m_identifier;

        public string Identifier => m_identifier;

        public abstract string Text { get; }

        public virtual Image Icon => null;

        public virtual int SortIndex => 0;

        protected BaseMimicCategoryDescriptor(string identifier)
        {
            m_identifier = identifier;
        }

        public bool Equals(IMimicCategoryDescriptor other)
        {
            return other is BaseMimicCategoryDescriptor descriptor && string.Equals(m_identifier, descriptor.m_identifier, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IMimicCategoryDescriptor);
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
