using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Units;
using ProtoBuf;

namespace ch.AlraBex.Lantaria;

/// <summary>
///     Represents a value and its associated unit.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public partial class PhysicalValue : UndoableBase, IEquatable<PhysicalValue>, IComparable<PhysicalValue>, IComparable,
    IComparable<float>, ICloneable
{
    /// <summary>
    /// Accepts an optional signed decimal number with optional exponent, one optional space, then a
    /// letters-only unit name in square brackets. The number group may be empty, in which case
    /// float.Parse fails, and the closing bracket is optional.
    /// </summary>
    private const string PARSE_REGEX = @"^(?<number>([-+]?[0-9]+[.]?[0-9]*([eE][-+]?[0-9]+)?)?)[ ]?\[(?<unit>[A-Za-z]+)\]?$";

    [ProtoIgnore]
    private bool _mustBeTracked;

    /// <summary>
    ///     Gets a value indicating whether the value must be tracked by the property monitor.
    /// </summary>
    /// <value>
    ///     <c>true</c> if the value must be tracked by the property monitor; otherwise, <c>false</c>.
    /// </value>
    public override bool MustBeTracked => _mustBeTracked;

    /// <summary>
    ///     Gets or sets the value.
    /// </summary>
    /// <value>
    ///     The value.
    /// </value>
    [ProtoMember(1)]
    public virtual float Value
    {
        get => GetValue<float>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the unit.
    /// </summary>
    /// <value>
    ///     The unit.
    /// </value>
    /// <exception cref="ArgumentNullException">The value is null.</exception>
    [ProtoMember(2)]
    public virtual Unit Unit
    {
        get => GetValue<Unit>();
        set
        {
            if (value != null)
            {
                SetValue(value);
            }
            else
            {
                throw new ArgumentNullException(nameof(value));
            }
        }
    }

    /// <summary>
    ///     Initializes a new instance of the PhysicalValue class.
    /// </summary>
    public PhysicalValue()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the PhysicalValue class.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="mustBeTracked">Whether or not the instance must be tracked.</param>
    /// <exception cref="ArgumentNullException">The unit is null.</exception>
    public PhysicalValue(float value, Unit unit, bool mustBeTracked = true)
    {
        // Tracking is switched off while Value and Unit are first assigned so the property monitor
        // does not record construction as a change; the requested setting is applied only after
        // both are set.
        _mustBeTracked = false;
        Value = value;

        if (unit != null)
        {
            Unit = unit;
        }
        else
        {
            throw new ArgumentNullException(nameof(unit));
        }

        // If the unit is null the constructor throws before this line, so the instance keeps
        // tracking disabled.
        _mustBeTracked = mustBeTracked;
    }

    /// <summary>
    ///     Defines whether or not the instance must be tracked.
    /// </summary>
    /// <param name="mustBeTracked">Whether or not the instance must be tracked.</param>
    public void SetMustBeTracked(bool mustBeTracked)
    {
        _mustBeTracked = mustBeTracked;
    }

    public PhysicalValue RoundSignificantDigits()
    {
        // Keeps the tracking setting of this instance, unlike Round, which uses the constructor
        // default of tracked.
        return new PhysicalValue(Value.RoundSignificantDigits(), Unit, _mustBeTracked);
    }

    public PhysicalValue Round(int digitAfterSeparator)
    {
        return new PhysicalValue((float)Math.Round(Value, digitAfterSeparator), Unit);
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    public virtual float ConvertValueTo(Unit unit)
    {
        return ConvertValueTo(unit, true);
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="isAbsolute">
    ///     <c>true</c> if the value is considered absolute; <c>false</c> if the value should be
    ///     considered relative to its absolute reference.
    /// </param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    public virtual float ConvertValueTo(Unit unit, bool isAbsolute)
    {
        if (unit == null)
        {
            throw new ArgumentNullException(nameof(unit));
        }

        if (CanConvertValueTo(unit))
        {
            if (Unit.Equals(unit))
            {
                return Value;
            }

            // When the target is the reference unit, the second conversion step is skipped because
            // converting from the reference to itself would be a no-op.
            if (unit.Equals(Unit.ReferenceUnit))
            {
                return Unit.ConvertToReference(Value, isAbsolute);
            }

            // Every conversion goes through the reference unit of the group: the value is first
            // converted to the reference, then from it into the target unit.
            return unit.ConvertFromReference(Unit.ConvertToReference(Value, isAbsolute), isAbsolute);
        }

        // Reached when the two units belong to different unit groups.
        throw new InvalidOperationException();
    }

    /// <summary>
    ///     Indicates whether a conversion from the <c>Unit</c> to the parameter <c>unit</c> is possible.
    /// </summary>
    public virtual bool CanConvertValueTo(Unit unit)
    {
        // A null unit throws here before ConvertValueTo's own null check can run, since
        // ConvertValueTo calls this only after checking.
        return Unit.UnitsGroup.Equals(unit.UnitsGroup);
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    public PhysicalValue ConvertTo(Unit unit)
    {
        return ConvertPhysicalValueTo(unit, true);
    }

    public PhysicalValue ConvertToWithFallback(Unit unit)
    {
        try
        {
            return ConvertTo(unit);
        }
        catch (InvalidOperationException)
        {
            // On a unit group mismatch the number is kept unchanged and only relabelled with the
            // new unit; no conversion takes place.
            return new PhysicalValue(Value, unit);
        }
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="isAbsolute">
    ///     <c>true</c> if the value is considered absolute; <c>false</c> if the value should be
    ///     considered relative to its absolute reference.
    /// </param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    public PhysicalValue ConvertTo(Unit unit, bool isAbsolute)
    {
        return ConvertPhysicalValueTo(unit, isAbsolute);
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="fromRectifier">The rectifier for from unit.</param>
    /// <param name="toRectifier">The rectifier for to unit.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    public PhysicalValue ConvertTo(Unit unit, Rectifier fromRectifier, Rectifier toRectifier)
    {
        if (unit == null)
        {
            throw new ArgumentNullException(nameof(unit));
        }

        var physicalValue = ConvertToReference();
        // The rectifier conversion is applied on the reference value, and only when both
        // rectifiers are given; with either missing the value is converted as is.
        if (fromRectifier != null && toRectifier != null)
        {
            physicalValue.Value = fromRectifier.ConvertTo(toRectifier, physicalValue.Value);
        }

        return physicalValue.ConvertTo(unit);
    }

    /// <summary>
    ///     Returns the absolute value with the absolute reference unit.
    /// </summary>
    public PhysicalValue ConvertToReference()
    {
        return ConvertPhysicalValueToReference(true);
    }

    /// <summary>
    ///     Returns the value with the absolute/relative reference unit.
    /// </summary>
    /// <param name="isAbsolute">
    ///     <c>true</c> if the value is considered absolute; <c>false</c> if the value should be
    ///     considered relative to its absolute reference.
    /// </param>
    public PhysicalValue ConvertToReference(bool isAbsolute)
    {
        return ConvertPhysicalValueToReference(isAbsolute);
    }

    /// <summary>
    ///     Returns the value expressed in the unit of its group whose converted value is nearest to 500.
    /// </summary>
    /// <returns></returns>
    public PhysicalValue Normalize()
    {
        // The candidate units are taken from UnitManager by group id, so the result uses the
        // registered units of the group, not the instance held in Unit.
        var referenceValue = Unit.ConvertToReference(Value);
        var unitsGroup = UnitManager.GetUnitsGroup(Unit.UnitsGroup.Id);
        var nearestToReference = float.MaxValue;
        PhysicalValue? minimizedValue = null;
        foreach (var currentUnit in unitsGroup.Units)
        {
            var unitValue = currentUnit.ConvertFromReference(referenceValue, true);
            // A unit is preferred when its converted value is closest to 500; on ties the first
            // unit in group order wins because the comparison is strict.
            var distanceToReference = Math.Abs(500f - unitValue);
            if (minimizedValue == null || nearestToReference > distanceToReference)
            {
                nearestToReference = distanceToReference;
                minimizedValue = new PhysicalValue(unitValue, new Unit(currentUnit.Id));
            }
        }

        // Stays null when the group has no units.
        return minimizedValue;
    }

    /// <summary>
    ///     Converts the physical value to a coherent unit within the same unit group family.
    /// </summary>
    /// <returns>A new converted PhysicalValue if a coherent unit is found, otherwise returns a clone of the original.</returns>
    public PhysicalValue ConvertToCoherentDisplayableUnit()
    {
        // No need to modify → return current value
        if (Math.Abs(Value) is >= 1 and <= 1000)
        {
            return Clone();
        }

        var isConvertible = Unit.TryGetFamilyConvertibleUnits(out var familyUnits);
        if (!isConvertible)
        {
            return Clone();
        }

        // Only units whose conversion to the reference has zero offset and a multiplier that is 1
        // or a multiple of 1000 (or whose inverse is) are kept, sorted by multiplier. Adjacent
        // entries then differ by a factor of 1000, so one step moves the value by three decimal
        // places. Add throws on a duplicate multiplier key, so two family units with the same
        // multiplier make this method throw.
        var unitConversionMultipliers = new SortedList<float, Unit>();

        foreach (var unit in familyUnits)
        {
            unit.GetConversionToReferenceParameters(out var multiplier, out var offset);
            if (offset.AlmostEquals(0.0f) && !float.IsInfinity(multiplier) && !float.IsNaN(multiplier) &&
                Math.Abs(multiplier) > float.Epsilon)
            {
                if (multiplier > 1.0)
                {
                    if (((double)multiplier).AlmostMultipleOf(1000.0))
                    {
                        unitConversionMultipliers.Add(multiplier, unit);
                    }
                }
                else if (multiplier.AlmostEquals(1.0f))
                {
                    unitConversionMultipliers.Add(multiplier, unit);
                }
                else if ((1.0 / multiplier).AlmostMultipleOf(1000.0))
                {
                    unitConversionMultipliers.Add(multiplier, unit);
                }
            }
        }

        var conversionUnits = unitConversionMultipliers.Values;
        // The current unit must itself be among the kept units; otherwise there is no starting
        // position in the sorted list and the value is returned unchanged as a clone.
        var index = unitConversionMultipliers.IndexOfValue(Unit);
        if (index == -1)
        {
            return Clone();
        }

        var newValue = Clone();
        var isAlreadyAscending = false;
        var isAlreadyDecending = false;
        // The loop only steps in one direction: once it has moved to a smaller or larger unit it
        // never turns back, so a value that overshoots the 1..1000 band falls back to a clone
        // instead of oscillating between two units forever.
        while (Math.Abs(newValue.Value) < 1 || Math.Abs(newValue.Value) > 1000)
        {
            // A magnitude below 1 moves to the next smaller multiplier, which yields a larger
            // number: 0.002 in a unit with multiplier 1 becomes 2 in the unit with multiplier
            // 0.001.
            if (Math.Abs(newValue.Value) < 1)
            {
                if (isAlreadyAscending)
                {
                    return Clone();
                }

                isAlreadyDecending = true;
                index--;
                if (index < 0)
                {
                    return Clone();
                }

                newValue = ConvertTo(conversionUnits[index]);
            }
            else
            {
                if (isAlreadyDecending)
                {
                    return Clone();
                }

                isAlreadyAscending = true;
                index++;
                if (index >= conversionUnits.Count)
                {
                    return Clone();
                }

                newValue = ConvertTo(conversionUnits[index]);
            }
        }

        // Reached after the loop exits, so the band check always holds here; the clone branch is a
        // guard only.
        return Math.Abs(newValue.Value) >= 1 && Math.Abs(newValue.Value) <= 1000 ? newValue : Clone();
    }

    /// <summary>
    ///     Compares the current instance with another object of the same type and returns an integer that indicates whether
    ///     the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
    /// </summary>
    /// <param name="value">An object to compare with this instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">The unit of this instance has not the same unit group than the given value.</exception>
    public virtual int CompareTo(PhysicalValue value)
    {
        if (value == null)
        {
            return 1;
        }

        if (Unit.UnitsGroup.Equals(value.Unit.UnitsGroup))
        {
            // Ordering compares the values in the reference unit, so 1000 in a unit with
            // multiplier 0.001 equals 1 in the reference unit.
            return Unit.ConvertToReference(Value).CompareTo(value.Unit.ConvertToReference(value.Value));
        }

        throw new InvalidOperationException();
    }

    /// <summary>
    ///     Compares the current instance with another object of the same type and returns an integer that indicates whether
    ///     the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
    ///     Refer to the doc of the called CompareTo method for details.
    /// </summary>
    /// <param name="value">An object to compare with this instance.</param>
    /// <returns></returns>
    public virtual int CompareTo(float value)
    {
        // The float is taken as already expressed in the reference unit; only this instance is
        // converted.
        return Unit.ConvertToReference(Value).CompareTo(value);
    }

    /// <summary>
    ///     Compares the current instance with another object of the same type and returns an integer that indicates whether
    ///     the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
    /// </summary>
    /// <param name="obj">An object to compare with this instance.</param>
    /// <returns>
    ///     A value that indicates the relative order of the objects being compared. The return value has these meanings:
    ///     <list type="table">
    ///         <listheader>
    ///             <term> Value</term><description> Meaning</description>
    ///         </listheader>
    ///         <item>
    ///             <term> Less than 0 </term>
    ///             <description> This instance is less than <c>obj</c>.</description>
    ///         </item>
    ///         <item>
    ///             <term> Zero </term>
    ///             <description> This instance is equal to <c>obj</c>. </description>
    ///         </item>
    ///         <item>
    ///             <term> Greater than 0 </term>
    ///             <description>
    ///                 This instance is greater than <c>obj</c> or <c>obj</c> is <c>null</c>.
    ///             </description>
    ///         </item>
    ///     </list>
    /// </returns>
    /// <exception cref="NotSupportedException"><c><c>obj</c> is not of type PhysicalValue or Single.</c></exception>
    /// <exception cref="InvalidOperationException">
    ///     The type of <c>obj</c> is <c>PhysicalValue</c> and its <c>Unit</c> has not
    ///     the same unit group than current instance <c>Unit</c>
    /// </exception>
    public virtual int CompareTo(object obj)
    {
        if (obj == null)
        {
            return 1;
        }

        if (obj is PhysicalValue physicalValue)
        {
            return CompareTo(physicalValue);
        }

        if (obj is float singleValue)
        {
            return CompareTo(singleValue);
        }

        throw new NotSupportedException();
    }

    /// <summary>
    ///     Returns the <c>PhysicalValue</c> with the maximum value.
    /// </summary>
    /// <param name="value1">First instance.</param>
    /// <param name="value2">Second instance.</param>
    /// <returns>
    ///     The greater instance, the non null one if only one is given, or <c>null</c> if both units
    ///     have not the same unit group.
    /// </returns>
    public static PhysicalValue? Max(PhysicalValue? value1, PhysicalValue? value2)
    {
        if (value1 != null && value2 != null)
        {
            if (value1.Unit.UnitsGroup.Equals(value2.Unit.UnitsGroup))
            {
                // On equal values the first argument is returned.
                return value1.CompareTo(value2) >= 0 ? value1 : value2;
            }

            return null;
        }

        return value1 ?? value2;
    }

    /// <summary>
    ///     Returns the <c>PhysicalValue</c> with the maximum absolute value, expressed in the unit of that value.
    /// </summary>
    /// <param name="value1">First instance.</param>
    /// <param name="value2">Second instance.</param>
    /// <param name="invert">Inverts the value</param>
    /// <returns></returns>
    public static PhysicalValue? GetMaxAbs(PhysicalValue? value1, PhysicalValue? value2, bool invert = false)
    {
        if (value1 == null && value2 == null)
        {
            return null;
        }

        if (value1 != null && value2 != null)
        {
            var absVal1Si = Math.Abs(value1.ConvertToReference().Value);
            var absVal2Si = Math.Abs(value2.ConvertToReference().Value);
            // The magnitude is compared in the reference unit, then converted back into the unit
            // of the winning argument; with invert set the result is negative.
            return absVal1Si > absVal2Si
                       ? new PhysicalValue(invert ? absVal1Si * -1 : absVal1Si, value1.Unit.ReferenceUnit).ConvertTo(value1.Unit)
                       : new PhysicalValue(invert ? absVal2Si * -1 : absVal2Si, value2.Unit.ReferenceUnit).ConvertTo(value2.Unit);
        }

        if (value1 != null)
        {
            var absVal = Math.Abs(value1.ConvertToReference().Value);
            return new PhysicalValue(invert ? absVal * -1 : absVal, value1.Unit.ReferenceUnit).ConvertTo(value1.Unit);
        }

        {
            var absVal = Math.Abs(value2.ConvertToReference().Value);
            return new PhysicalValue(invert ? absVal * -1 : absVal, value2.Unit.ReferenceUnit).ConvertTo(value2.Unit);
        }
    }

    /// <summary>
    ///     Returns the <c>PhysicalValue</c> with the minimum value.
    /// </summary>
    /// <param name="value1">First instance.</param>
    /// <param name="value2">Second instance.</param>
    /// <returns>
    ///     The smaller instance, the non null one if only one is given, or <c>null</c> if both units
    ///     have not the same unit group.
    /// </returns>
    public static PhysicalValue? Min(PhysicalValue? value1, PhysicalValue? value2)
    {
        if (value1 != null && value2 != null)
        {
            if (value1.Unit.UnitsGroup.Equals(value2.Unit.UnitsGroup))
            {
                return value1.CompareTo(value2) <= 0 ? value1 : value2;
            }

            return null;
        }

        return value1 ?? value2;
    }

    /// <summary>
    ///     Returns whether the current instance is equals to an other one.
    ///     The current <seealso cref="Value" /> is converted to the <seealso cref="Unit" /> reference unit.
    /// </summary>
    /// <param name="other">An other instance.</param>
    /// <returns><c>true</c> if the others are equals; <c>false</c> otherwise.</returns>
    public virtual bool Equals(PhysicalValue other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        // Strict equality requires the same number in the same unit: 1000 in a unit with
        // multiplier 0.001 and 1 in the reference unit are not Equals, though ValueEquals and
        // CompareTo treat them as equal.
        return Value.Equals(other.Value) && Equals(Unit, other.Unit);
    }

    /// <summary>
    ///     Returns whether the current instance is equals to an other one.
    /// </summary>
    /// <param name="obj">An other instance.</param>
    /// <returns><c>true</c> if the others are equals; <c>false</c> otherwise.</returns>
    public override bool Equals(object obj)
    {
        return Equals(obj as PhysicalValue);
    }

    /// <summary>
    ///     Check if the value is equals inside the same unit group taking into account units conversions.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public virtual bool ValueEquals(PhysicalValue other)
    {
        return other != null && Unit.UnitsGroup.Equals(other.Unit.UnitsGroup) &&
               Unit.ConvertToReference(Value).Equals(other.Unit.ConvertToReference(other.Value));
    }

    /// <summary>
    ///     Check if the value is almost equals to another physical value. Tolerance is defined to 0.0001 for SI value.
    /// </summary>
    public bool AlmostEquals(PhysicalValue other)
    {
        return other != null && Unit.UnitsGroup.Equals(other.Unit.UnitsGroup) &&
               Math.Abs(ConvertToReference().Value - other.ConvertToReference().Value) <= 0.0001f;
    }

    /// <summary>
    ///     Returns the hash code.
    /// </summary>
    /// <returns>The unique hash code for the combined <c>Value</c> and <c>Unit.Id</c>.</returns>
    public override int GetHashCode()
    {
        if (Unit == null)
        {
            return 0;
        }

        // Two hash codes are combined.
        return Unit.ConvertToReference(Value).GetHashCode() ^ Unit.ReferenceUnit.GetHashCode();
    }

    /// <summary>
    ///     Returns a human readable string of the current instance.
    /// </summary>
    /// <returns>The current instance formatted as a human readable string.</returns>
    public override string ToString()
    {
        return $"{Value} [{(Unit != null ? Unit.Symbol : string.Empty)}]";
    }

    /// <summary>
    ///     To use for serialization. The string can be parsed to retrieve the object
    ///     by the <c>Parse</c> method.
    /// </summary>
    /// <returns>The object formatted as a string.</returns>
    public virtual string ToSerializedString()
    {
        // Uses the invariant culture and the unit system name so Parse can read the string back on
        // any locale, unlike ToString which uses the current culture and the display symbol.
        return Value.ToString(CultureInfo.InvariantCulture) + " [" + (Unit != null ? Unit.SystemName : string.Empty) + ']';
    }

    public string ToString(string floatPattern)
    {
        return Value.ToString(floatPattern) + " [" + (Unit != null ? Unit.Symbol : string.Empty) + ']';
    }

    /// <summary>
    ///     Clones the current instance / creates a deep copy of the current instance.
    /// </summary>
    /// <returns>A new instance of the same type.</returns>
    public PhysicalValue Clone()
    {
        return new PhysicalValue(Value, Unit, _mustBeTracked);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    #region IXmlSerializable members

    /// <inheritdoc />
    public virtual void ReadXml(XmlReader reader)
    {
        var name = reader.Name;
        // Moves to the nested PhysicalValue element written by WriteXml and reads its attributes.
        reader.ReadToDescendant("PhysicalValue");
        Value = XmlConvert.ToSingle(reader.GetAttribute("Value"));
        Unit = new Unit(UnitManager.GetUnit(reader.GetAttribute("Unit")).Id);
        // Skips forward to the end tag of the wrapper element the reader started on, then the
        // final Read steps past it so the caller continues at the next sibling.
        do
        {
            if (reader.NodeType != XmlNodeType.EndElement || reader.Name != name)
            {
                continue;
            }

            break;
        } while (reader.Read());

        reader.Read();
    }

    /// <inheritdoc />
    public virtual void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(nameof(PhysicalValue));
        writer.WriteAttributeString("Value", XmlConvert.ToString(Value));
        writer.WriteAttributeString("Unit", Unit.SystemName);
        writer.WriteEndElement();
    }

    #endregion

    #region Conversion members

    /// <summary>
    ///     Extracts the value from a serialized string.
    /// </summary>
    /// <param name="value">The given value.</param>
    public static PhysicalValue Parse(string value)
    {
        // Find the value and the unit of the string. Format is <Value [<Unit>]>.
        var matchResult = Regex.Match(value, PARSE_REGEX);
        if (!matchResult.Success)
        {
            throw new FormatException();
        }

        var floatValue = float.Parse(matchResult.Groups["number"].Value, CultureInfo.InvariantCulture.NumberFormat);
        // The unit is looked up by the name inside the brackets, which ToSerializedString fills
        // with the unit system name.
        var unit = Unit.Get(matchResult.Groups["unit"].Value);
        return new PhysicalValue(floatValue, unit);
    }

    /// <summary>
    ///     Returns the value for the given unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="isAbsolute">
    ///     <c>true</c> if the value is considered absolute; <c>false</c> if the value should be
    ///     considered relative to its absolute reference.
    /// </param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"><c>unit</c> is <c>null</c>.</exception>
    protected virtual PhysicalValue ConvertPhysicalValueTo(Unit unit, bool isAbsolute)
    {
        if (unit == null)
        {
            throw new ArgumentNullException(nameof(unit));
        }

        return new PhysicalValue(ConvertValueTo(unit, isAbsolute), unit, _mustBeTracked);
    }

    /// <summary>
    ///     Returns the value with the absolute/relative reference unit.
    /// </summary>
    /// <param name="isAbsolute">
    ///     <c>true</c> if the value is considered absolute; <c>false</c> if the value should be
    ///     considered relative to its absolute reference.
    /// </param>
    protected virtual PhysicalValue ConvertPhysicalValueToReference(bool isAbsolute)
    {
        return new PhysicalValue(Unit.ConvertToReference(Value, isAbsolute), Unit.ReferenceUnit, _mustBeTracked);
    }

    #endregion

    #region Operators members

    /// <summary>
    ///     Compares to instances.
    /// </summary>
    /// <param name="a">The first instance.</param>
    /// <param name="b">The second instance.</param>
    /// <returns><c>true</c> if <c>a</c> is equals to <c>b</c> otherwise <c>false</c>.</returns>
    public static bool operator ==(PhysicalValue a, PhysicalValue b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }

        return (object)a != null && (object)b != null && a.Equals(b);
    }

    /// <summary>
    ///     Compares the two instances.
    /// </summary>
    /// <param name="a">The first instance.</param>
    /// <param name="b">The second instance.</param>
    /// <returns><c>true</c> if the <c>a</c> is different from <c>b</c> otherwise <c>false</c>.</returns>
    public static bool operator !=(PhysicalValue a, PhysicalValue b)
    {
        return !(a == b);
    }

    /// <summary>
    ///     Addition of two <c>PhysicalValue</c>. Perform conversion if required.
    /// </summary>
    /// <param name="value1">First instance.</param>
    /// <param name="value2">Second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">Thrown if <c>Unit</c> of <c>value1</c> is readonly.</exception>
    public static PhysicalValue operator +(PhysicalValue value1, PhysicalValue value2)
    {
        if (value1 == null || value2 == null)
        {
            return null;
        }

        // The right operand is converted into the unit of the left operand, so the result keeps
        // the left unit: 1 in the reference unit plus 500 in a unit with multiplier 0.001 gives
        // 1.5 in the reference unit.
        var operand = value2.ConvertPhysicalValueTo(value1.Unit, true).Value;
        return value1 + operand;
    }

    /// <summary>
    ///     Addition of a <c>PhysicalValue</c> and a <c>Single</c> operand.
    /// </summary>
    /// <param name="value">The <c>PhysicalValue</c> instance.</param>
    /// <param name="operand">The operand.</param>
    /// <returns></returns>
    public static PhysicalValue operator +(PhysicalValue value, float operand)
    {
        if (value == null)
        {
            return null;
        }

        // The float operand is added in the current unit with no conversion, and the result uses
        // the constructor default of tracked.
        return new PhysicalValue(value.Value + operand, value.Unit);
    }

    /// <summary>
    ///     Substraction of two <c>PhysicalValue</c>. Perform conversion if required.
    /// </summary>
    /// <param name="value1">First instance.</param>
    /// <param name="value2">Second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">Thrown if <c>Unit</c> of <c>value1</c> is readonly.</exception>
    public static PhysicalValue operator -(PhysicalValue value1, PhysicalValue value2)
    {
        if (value1 == null || value2 == null)
        {
            return null;
        }

        var operand = value2.ConvertPhysicalValueTo(value1.Unit, true).Value;
        return value1 - operand;
    }

    /// <summary>
    ///     Substraction of a <c>PhysicalValue</c> and a <c>Single</c>  operand.
    /// </summary>
    /// <param name="value">The <c>PhysicalValue</c> instance.</param>
    /// <param name="operand">The operand.</param>
    /// <returns></returns>
    public static PhysicalValue operator -(PhysicalValue value, float operand)
    {
        if (value == null)
        {
            return null;
        }

        return new PhysicalValue(value.Value - operand, value.Unit);
    }

    /// <summary>
    ///     Multiplication of a <c>PhysicalValue</c> and a <c>Single</c> operand.
    /// </summary>
    /// <param name="value">The <c>PhysicalValue</c> instance.</param>
    /// <param name="operand">The operand.</param>
    /// <returns></returns>
    public static PhysicalValue operator *(PhysicalValue value, float operand)
    {
        if (value == null)
        {
            return null;
        }

        return new PhysicalValue(value.Value * operand, value.Unit);
    }

    /// <summary>
    ///     Division of a <c>PhysicalValue</c> and a <c>Single</c> operand.
    /// </summary>
    /// <param name="value">The <c>PhysicalValue</c> instance.</param>
    /// <param name="operand">The operand.</param>
    /// <returns></returns>
    public static PhysicalValue operator /(PhysicalValue value, float operand)
    {
        if (value == null)
        {
            return null;
        }

        return new PhysicalValue(value.Value / operand, value.Unit);
    }

    /// <summary>
    ///     Compares if the <c>Value</c> of the first instance is less than the <c>Value</c> of the second instance.
    /// </summary>
    /// <param name="value1">The first instance.</param>
    /// <param name="value2">The second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">
    ///     Thrown if unit of <c>value1</c> is not convertible in <c>value2</c> unit
    ///     group.
    /// </exception>
    public static bool operator <(PhysicalValue value1, PhysicalValue value2)
    {
        // The comparison operators have no null checks, so a null operand throws.
        var convertedValue2 = value2.ConvertPhysicalValueTo(value1.Unit, true);
        return value1.Value < convertedValue2.Value;
    }

    /// <summary>
    ///     Compares if the <c>Value</c> of the first instance is greater than the <c>Value</c> of the second instance.
    /// </summary>
    /// <param name="value1">The first instance.</param>
    /// <param name="value2">The second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">
    ///     Thrown if unit of <c>value1</c> is not convertible in <c>value2</c> unit
    ///     group.
    /// </exception>
    public static bool operator >(PhysicalValue value1, PhysicalValue value2)
    {
        var convertedValue2 = value2.ConvertPhysicalValueTo(value1.Unit, true);
        return value1.Value > convertedValue2.Value;
    }

    /// <summary>
    ///     Compares if the <c>Value</c> of the first instance is less or equals than the <c>Value</c> of the second instance.
    /// </summary>
    /// <param name="value1">The first instance.</param>
    /// <param name="value2">The second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">
    ///     Thrown if unit of <c>value1</c> is not convertible in <c>value2</c> unit
    ///     group.
    /// </exception>
    public static bool operator <=(PhysicalValue value1, PhysicalValue value2)
    {
        var convertedValue2 = value2.ConvertPhysicalValueTo(value1.Unit, true);
        // The equality part compares floats exactly, so values differing by rounding from the
        // conversion are not treated as equal.
        return value1.Value < convertedValue2.Value || value1.Value == convertedValue2.Value;
    }

    /// <summary>
    ///     Compares if the <c>Value</c> of the first instance is greater than or equals the <c>Value</c> of the second instance.
    /// </summary>
    /// <param name="value1">The first instance.</param>
    /// <param name="value2">The second instance.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">
    ///     Thrown if unit of <c>value1</c> is not convertible in <c>value2</c> unit
    ///     group.
    /// </exception>
    public static bool operator >=(PhysicalValue value1, PhysicalValue value2)
    {
        var convertedValue2 = value2.ConvertPhysicalValueTo(value1.Unit, true);
        return value1.Value > convertedValue2.Value || value1.Value == convertedValue2.Value;
    }

    #endregion
}
