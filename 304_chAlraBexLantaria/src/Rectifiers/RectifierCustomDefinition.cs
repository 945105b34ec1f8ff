/*
 * Defines rectifiers that convert to and from a reference rectifier through two float functions
 * supplied by the caller, not through a factor and offset. The factory methods build either a
 * reference rectifier or a dependent one. A reference rectifier uses identity conversions and a
 * new group created from its own id. A dependent rectifier joins the group of a given reference.
 * The constants 1 and 0 go to the base, and all four conversion overrides ignore the offset
 * distinction and just call the stored delegates.
 */
using System;

namespace ch.AlraBex.Lantaria.Rectifiers;

/// <summary>
/// Represents an reference or custom rectifier definition.
/// </summary>
internal class RectifierCustomDefinition : RectifierDefinition
{
    /// <summary>
    /// Every conversion override applies one of these delegates, and the constructor requires both
    /// to be non-null.
    /// </summary>
    private readonly Func<float, float> m_toReferenceConversion;
    private readonly Func<float, float> m_fromReferenceConversion;


    /// <summary>
    /// Constructor.
    /// </summary>
    private RectifierCustomDefinition(Guid rectifierId, string systemName, RectifierGroupDefinition group, RectifierFamily family,
       Func<float, float> toReferenceConversion,
       Func<float, float> fromReferenceConversion, bool isReferenceRectifier)
        : base(rectifierId, systemName, group, family, 1, 0, isReferenceRectifier)
    {
        if (toReferenceConversion == null)
            throw new ArgumentNullException("toReferenceConversion");
        if (fromReferenceConversion == null)
            throw new ArgumentNullException("fromReferenceConversion");

        m_toReferenceConversion = toReferenceConversion;
        m_fromReferenceConversion = fromReferenceConversion;
    }

    public static RectifierCustomDefinition CreateReferenceRectifier(
        string rectifierId, string systemName, RectifierFamily family)
    {
        // The string overload parses the id with new Guid(string), which throws for a malformed id
        // before anything is built.
        return CreateReferenceRectifier(new Guid(rectifierId), systemName, family);
    }

    public static RectifierCustomDefinition CreateReferenceRectifier(
        Guid rectifierId, string systemName, RectifierFamily family)
    {
        // Example: a reference rectifier maps 12.5 to 12.5 in both directions.
        return new RectifierCustomDefinition(rectifierId, systemName, new RectifierGroupDefinition(rectifierId), family,
            (float v) => v, (float v) => v, true);
    }

    public static RectifierCustomDefinition CreateRectifier(
        string rectifierId, string systemName, RectifierFamily family,
        Func<float, float> toReferenceConversion,
        Func<float, float> fromReferenceConversion, RectifierDefinition referenceRectifier)
    {
        return CreateRectifier(new Guid(rectifierId), systemName, family, toReferenceConversion,
            fromReferenceConversion, referenceRectifier);
    }

    public static RectifierCustomDefinition CreateRectifier(
        Guid rectifierId, string systemName, RectifierFamily family,
        Func<float, float> toReferenceConversion,
        Func<float, float> fromReferenceConversion, RectifierDefinition referenceRectifier)
    {
        // A dependent rectifier takes its reference's group, so a null reference is rejected
        // before construction; null conversion delegates are rejected in the constructor.
        if (referenceRectifier == null)
            throw new ArgumentNullException("referenceRectifier");

        return new RectifierCustomDefinition(rectifierId, systemName, referenceRectifier.Group, family,
            toReferenceConversion, fromReferenceConversion, false);
    }

    protected override float ConvertToReferenceUsingOffset(float value)
    {
        return m_toReferenceConversion(value);
    }

    protected override float ConvertToReferenceNotUsingOffset(float value)
    {
        return m_toReferenceConversion(value);
    }

    protected override float ConvertFromReferenceUsingOffset(float value)
    {
        return m_fromReferenceConversion(value);
    }

    protected override float ConvertFromReferenceNotUsingOffset(float value)
    {
        return m_fromReferenceConversion(value);
    }

    internal override bool IsSame(RectifierDefinition rectifier)
    {
        // Delegate equality needs the same target and method, so two rectifiers built from
        // separately written lambdas with identical bodies compare as different.
        return base.IsSame(rectifier) &&
               rectifier is RectifierCustomDefinition rectifierCustom &&
               m_fromReferenceConversion.Equals(rectifierCustom.m_fromReferenceConversion) &&
               m_toReferenceConversion.Equals(rectifierCustom.m_toReferenceConversion);
    }
}
