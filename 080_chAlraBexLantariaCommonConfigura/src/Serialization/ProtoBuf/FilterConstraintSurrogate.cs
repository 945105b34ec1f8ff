using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class FilterConstraintSurrogate<T> where T : class, IFilterConstraint
{
    [ProtoMember(1)]
    public IFilterConstraint Constraint { get; set; }

    [ProtoConverter]
    public static T From(FilterConstraintSurrogate<T> filterConstraintSurrogate)
    {
        if (filterConstraintSurrogate != null)
        {
            return (T)filterConstraintSurrogate.Constraint;
        }

        return null;
    }

    [ProtoConverter]
    public static FilterConstraintSurrogate<T> To(T filterConstraint)
    {
        if (filterConstraint != null)
        {
            return new FilterConstraintSurrogate<T> {Constraint = filterConstraint};
        }
        return null;
    }
}
