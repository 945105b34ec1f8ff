// ReSharper disable UnusedMember.Global
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable IntroduceOptionalParameters.Global
// ReSharper disable MemberCanBeProtected.Global
// ReSharper disable InconsistentNaming
namespace ch.AlraBex.Lantaria.Annotations
{
    /// <summary>
    /// States the type of assertion.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to true
        /// </summary>
        IS_TRUE,

        /// <summary>
        /// Indicates that the marked parameter should be evaluated to false
        /// </summary>
        IS_FALSE,

        /// <summary>
        /// Indicates that the marked parameter should be evaluated to null value
        /// </summary>
        IS_NULL,

        /// <summary>
        /// Indicates that the marked parameter should be evaluated to not null value
        /// </summary>
        IS_NOT_NULL,
    }

    /// <summary>
    /// Specifies what is considered to be usage.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Specifies the default usage.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Specifies that the member is accessed from outside of
        /// the containing code, e.g. from some data binding, xml file, etc.
        /// </summary>
        Access = 1,

        /// <summary>
        /// Specifies that the member is assigned from outside
        /// of the containing code, e.g. from dependency injection, etc.
        /// </summary>
        Assign = 2,

        /// <summary>
        /// Specifies that the type is instantiated using a parameterless
        /// constructor, which is implicitly created or explicitly declared.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>
        /// Specifies that the type is instantiated with a package private constructor.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specifies what exactly is marked as used.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Specifies the default target flag.
        /// </summary>
        Default = Itself,

        /// <summary>
        /// Specifies that the target flag applies to the symbol or element itself
        /// </summary>
        Itself = 1,

        /// <summary>
        /// Specifies that the target flag applies to the members of the symbol or element.
        /// </summary>
        Members = 2,

        /// <summary>
        /// Specifies that the target flag applies to the symbol or element and to its members.
        /// </summary>
        WithMembers = Itself | Members,
    }

    /// <summary>
    /// Specifies the kind of access to the collections content within a scope of
    /// collection usage.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// Specifies no access to the collection content.
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies read access to the collection content.
        /// </summary>
        Read = 1,

        /// <summary>
        /// Specifies modification of the existing collection content.
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        /// Specifies modification of the collection content - addition or removal of
        /// items or nested collections.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }
}
