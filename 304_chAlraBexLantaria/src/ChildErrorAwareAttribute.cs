using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Property, which validation need take of the error state of its children properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ChildErrorAwareAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChildErrorAwareAttribute"/> class.
        /// </summary>
        public ChildErrorAwareAttribute()
        {
        }
    }
}
