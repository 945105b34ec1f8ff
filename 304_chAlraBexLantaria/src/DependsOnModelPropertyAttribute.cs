using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Defines the model property(ies) which state has an impact on another model property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependsOnModelPropertyAttribute : Attribute
    {
        /// <summary>
        /// Gets the name of the model property that trigger the validation.
        /// </summary>
        public string ModelPropertyName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DependsOnModelPropertyAttribute"/> class.
        /// </summary>
        /// <param name="modelPropertyName">Name of the model property.</param>
        public DependsOnModelPropertyAttribute(string modelPropertyName)
        {
            // Nothing checks that the name matches a real property; nameof at the use site keeps
            // it in step with renames. AllowMultiple lets one property list several.
            ModelPropertyName = modelPropertyName;
        }
    }
}
