using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.States;

/// <summary>
/// Filters by restricts data retrieval to the specified state values (and their associated states)
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class StateValuesConstraint : BaseFilterConstraint, IStatesFilterConstraint, IEquatable<StateValuesConstraint>
{
    /// <summary>
    /// Only the IDs go on the wire. When a constraint is read, each ID is turned back into an
    /// instance through LantariaStateValueManager, so the result depends on what the manager holds at
    /// that moment.
    /// </summary>
    [ProtoMember(1)]
    Guid[] StateValueIds
    {
        // A null list is written as an empty ID array.
        get => StateValues?.Select(v => v.Id).ToArray() ?? Array.Empty<Guid>();
        set
        {
            List<ILantariaStateValue> stateValues = new List<ILantariaStateValue>(value.Length);
            foreach (Guid id in value)
            {
                stateValues.Add(LantariaStateValueManager.Get(id));
            }
            m_stateValues = stateValues;
        }
    }

    /// <summary>
    /// This field is not serialized itself; StateValueIds carries its content.
    /// </summary>
    [ProtoIgnore]
    IEnumerable<ILantariaStateValue>? m_stateValues;

    /// <summary>
    /// State values property
    /// </summary>
    public IEnumerable<ILantariaStateValue>? StateValues => m_stateValues;

    /// <summary>
    /// Constructs the StateValuesConstraint
    /// </summary>
    /// <param name="stateValues">State values</param>
    public StateValuesConstraint(IEnumerable<ILantariaStateValue> stateValues)
    {
        m_stateValues = stateValues;
    }

    public StateValuesConstraint() { }

    /// <inheritdoc />
    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as StateValuesConstraint);
    }

    /// <inheritdoc />
    public bool Equals(StateValuesConstraint? other)
    {
        // The comparison ignores order. The counts must match, and every value of other must be
        // found here.
        if (other != null
            && other.StateValues.Count() == StateValues.Count())
        {
            foreach (ILantariaStateValue s in other.StateValues)
            {
                if (!StateValues.Contains(s))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return Equals(obj as StateValuesConstraint);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        int hashCode = 0;
        // XOR gives the same result in any order, which matches the order-independent Equals.
        foreach (ILantariaStateValue s in StateValues.OrderBy(v => v.Id))
        {
            hashCode ^= s.GetHashCode();
        }
        return hashCode;
    }
}
