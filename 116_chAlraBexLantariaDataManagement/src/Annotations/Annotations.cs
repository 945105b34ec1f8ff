/*
 * Declares flag and option enums that only carry values; nothing here reads them.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// UpdatedContent (6) includes the ModifyExistingContent bit (2) plus bit 4.
        /// </summary>
        UpdatedContent = 6,
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default (7) is Access, Assign and InstantiatedWithFixedConstructorSignature combined (1
        /// | 2 | 4).
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// Default and Itself share value 1, and WithMembers (3) is Itself | Members.
        /// </summary>
        WithMembers = 3,
    }
}
