/*
 * Comparison operators for attribute-based validation, with None first as the zero default. The
 * suppressions mark the members as reached through reflection or serialization, and the whole enum
 * as part of the attribute mechanism being retired.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "These members are used with reflection and/or serialization and may not be visible to the compiler.")]
    [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
    public enum LogicalOperation
    {
        None,

        Equal,

        NotEqual,

        Less,

        LessOrEqual,

        /// <summary>
        /// More and MoreOrEqual are the greater-than counterparts of Less and LessOrEqual.
        /// </summary>
        More,

        MoreOrEqual
    }
}
