using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CategoryAttribute : Attribute
    {
        public const string Global = nameof(Global);
    }
}
