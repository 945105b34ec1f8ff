/*
 * Describes one convention for writing angles: where the value range starts, where zero lies
 * relative to the reference convention, whether rotation runs the other way, and how the sign is
 * written. Each instance registers itself with UnitManager when constructed, and a reference
 * convention also becomes UnitManager's reference. Conversions between conventions go through the
 * reference: StandardizeValue folds a value into one turn, and ConvertToReference and
 * ConvertFromReference apply the origin offset and direction around that folding. Format, TryParse
 * and the pattern methods turn values into text and back using the sign characters and unit
 * symbol.
 */
using System;
using SystemExtension;

namespace ch.AlraBex.Lantaria.Units;

internal class AngleConventionDefinition
{
    /// <summary>
    /// Null until assigned; DefaultConvention then falls back to the reference convention.
    /// </summary>
    private static AngleConventionDefinition _defaultConvention;

    /// <summary>
    /// Where this convention's zero lies, in the reference unit; it is added when converting to the
    /// reference and subtracted when converting back.
    /// </summary>
    private readonly double _originOffset;

    /// <summary>
    /// Start of the one-turn range, in the reference unit; values are folded into [offset, offset +
    /// one turn].
    /// </summary>
    private readonly double _rangeOffset;

    /// <summary>
    /// When set, a value landing exactly on the start of the range is moved to its end, so with
    /// offset 0 in degrees a full turn reads as 360 rather than 0.
    /// </summary>
    private readonly bool _useMaximumValue;

    private readonly bool _isReferenceConvention;

    /// <summary>
    /// One full turn of 2π radians, expressed in the reference angle unit.
    /// </summary>
    internal float OneRevolutionInReferenceUnit => SystemUnitsProvider.Units.Radian.ConvertToReference(6.2831855f);

    internal Guid Id { get; }

    internal string SystemName { get; }

    /// <summary>
    /// The range spans one turn past the range offset, matching the upper bound that
    /// StandardizeValue keeps.
    /// </summary>
    public AngleValue MaximumValue => new AngleValue((float)(OneRevolutionInReferenceUnit + _rangeOffset), SystemUnitsProvider.UnitsGroups.Angle.ReferenceUnit, new AngleConvention(Id), true);

    public AngleValue MinimumValue => new AngleValue((float)(0.0 + _rangeOffset), SystemUnitsProvider.UnitsGroups.Angle.ReferenceUnit, new AngleConvention(Id), true);

    public char PositiveChar { get; }

    public char NegativeChar { get; }

    public bool PutSignAtEnd { get; }

    public bool ShowAlwaysSign { get; }

    public bool IsRotationSensInverted { get; }

    public bool IsStandardConvention { get; }

    public static AngleConventionDefinition ReferenceConvention => UnitManager.ReferenceAngleConvention;

    public static AngleConventionDefinition DefaultConvention
    {
        get
        {
            return _defaultConvention ?? ReferenceConvention;
        }
        set
        {
            _defaultConvention = value;
        }
    }

    /// <summary>
    /// Constructors without offsets build a reference convention with no offsets and no inversion.
    /// The string id must be in a format Guid accepts, otherwise construction throws.
    /// </summary>
    public AngleConventionDefinition(string conventionId, string systemName, bool useMaximumValue, char positiveChar, char negativeChar, bool showAlwaysSign, bool putSignAtEnd, bool isStandardConvention)
        : this(new Guid(conventionId), systemName, 0.0, 0.0, isRotationSensInverted: false, useMaximumValue, positiveChar, negativeChar, showAlwaysSign, putSignAtEnd, isReferenceConvention: true, isStandardConvention)
    {
    }

    public AngleConventionDefinition(Guid conventionId, string systemName, bool useMaximumValue, char positiveChar, char negativeChar, bool showAlwaysSign, bool putSignAtEnd, bool isStandardConvention)
        : this(conventionId, systemName, 0.0, 0.0, isRotationSensInverted: false, useMaximumValue, positiveChar, negativeChar, showAlwaysSign, putSignAtEnd, isReferenceConvention: true, isStandardConvention)
    {
    }

    public AngleConventionDefinition(string conventionId, string systemName, double originOffset, double rangeOffset, bool isRotationSensInverted, bool useMaximumValue, char positiveChar, char negativeChar, bool showAlwaysSign, bool putSignAtEnd, bool isStandardConvention)
        : this(new Guid(conventionId), systemName, originOffset, rangeOffset, isRotationSensInverted, useMaximumValue, positiveChar, negativeChar, showAlwaysSign, putSignAtEnd, isReferenceConvention: false, isStandardConvention)
    {
    }

    public AngleConventionDefinition(Guid conventionId, string systemName, double originOffset, double rangeOffset, bool isRotationSensInverted, bool useMaximumValue, char positiveChar, char negativeChar, bool showAlwaysSign, bool putSignAtEnd, bool isStandardConvention)
        : this(conventionId, systemName, originOffset, rangeOffset, isRotationSensInverted, useMaximumValue, positiveChar, negativeChar, showAlwaysSign, putSignAtEnd, isReferenceConvention: false, isStandardConvention)
    {
    }

    private AngleConventionDefinition(Guid conventionId, string systemName, double originOffset, double rangeOffset, bool isRotationSensInverted, bool useMaximumValue, char positiveChar, char negativeChar, bool showAlwaysSign, bool putSignAtEnd, bool isReferenceConvention, bool isStandardConvention)
    {
        Id = conventionId;
        SystemName = systemName;
        _originOffset = originOffset;
        _rangeOffset = rangeOffset;
        IsRotationSensInverted = isRotationSensInverted;
        _useMaximumValue = useMaximumValue;
        PositiveChar = positiveChar;
        NegativeChar = negativeChar;
        ShowAlwaysSign = showAlwaysSign;
        PutSignAtEnd = putSignAtEnd;
        _isReferenceConvention = isReferenceConvention;
        IsStandardConvention = isStandardConvention;
        // Every instance is registered. If several reference conventions are built, the last one
        // built becomes the reference that all conversions use.
        UnitManager.AddAngleConvention(this);
        if (_isReferenceConvention)
        {
            UnitManager.ReferenceAngleConvention = this;
        }
    }

    /// <summary>
    /// The result is itself a format string with a single {0} placeholder for the number.
    /// </summary>
    public string GetPositivePattern(Unit targetUnit, bool showUnit, string convention)
    {
        return string.Format(GetCommonPattern(targetUnit, showUnit, convention), string.Empty, PositiveChar, targetUnit.Symbol, convention, "{0}");
    }

    public string GetNegativePattern(Unit targetUnit, bool showUnit, string convention)
    {
        return string.Format(GetCommonPattern(targetUnit, showUnit, convention), string.Empty, NegativeChar, targetUnit.Symbol, convention, "{0}");
    }

    /// <summary>
    /// Folds a value into [range offset, range offset + one turn], both converted into the given
    /// unit. Worked in degrees with offset 0: -30 gets (|trunc(-30/360)| + 1) × 360 = 360 added and
    /// becomes 330. -360 gets 2 × 360 added and becomes 360. 720 is reduced by the modulo to 0. 360
    /// is kept as the upper bound, and 0 becomes 360 only when _useMaximumValue is set.
    /// </summary>
    internal float StandardizeValue(Unit unit, float value)
    {
        float num = unit.ConvertFromReference((float)_rangeOffset);
        float num2 = unit.ConvertFromReference(OneRevolutionInReferenceUnit);
        if (value < 0f + num)
        {
            value += (float)((Math.Abs(Math.Truncate((value - num) / num2)) + 1.0) * (double)num2);
        }

        if (value > num2 + num)
        {
            value = (value - num) % num2 + num;
        }

        if (_useMaximumValue && SingleExtension.AlmostEquals(value - num, 0f))
        {
            value += num2;
        }

        return value;
    }

    /// <summary>
    /// Applies the same folding as the scalar overload to each element. Results go into a new
    /// array, and the input array is left unchanged.
    /// </summary>
    internal float[] StandardizeValue(Unit unit, float[] values)
    {
        float num = unit.ConvertFromReference((float)_rangeOffset);
        float num2 = unit.ConvertFromReference(OneRevolutionInReferenceUnit);
        float[] array = new float[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] < 0f + num)
            {
                array[i] = values[i] + (float)((Math.Abs(Math.Truncate((values[i] - num) / num2)) + 1.0) * (double)num2);
            }
            else
            {
                array[i] = values[i];
            }

            if (array[i] > num2 + num)
            {
                array[i] = (array[i] - num) % num2 + num;
            }

            if (_useMaximumValue && SingleExtension.AlmostEquals(array[i] - num, 0f))
            {
                array[i] += num2;
            }
        }

        return array;
    }

    /// <summary>
    /// Folds the value in this convention. For a non-reference convention it then flips the sign if
    /// rotation is inverted, adds the origin offset and folds the sum into the reference range.
    /// Example in degrees with origin offset 90 and inverted rotation: 30 becomes -30, then 60 in
    /// the reference convention.
    /// </summary>
    internal float ConvertToReference(Unit unit, float value)
    {
        value = StandardizeValue(unit, value);
        if (_isReferenceConvention)
        {
            return value;
        }

        return ReferenceConvention.StandardizeValue(unit, (IsRotationSensInverted ? (value * -1f) : value) + unit.ConvertFromReference((float)_originOffset));
    }

    /// <summary>
    /// Inverse of ConvertToReference: fold into the reference range, subtract the origin offset,
    /// flip if inverted, then fold into this convention's range. With the same example, 60 becomes
    /// -30, then 30.
    /// </summary>
    internal float ConvertFromReference(Unit unit, float value)
    {
        value = ReferenceConvention.StandardizeValue(unit, value);
        if (_isReferenceConvention)
        {
            return value;
        }

        value -= unit.ConvertFromReference((float)_originOffset);
        return StandardizeValue(unit, IsRotationSensInverted ? (value * -1f) : value);
    }

    internal float[] ConvertFromReference(Unit unit, float[] values)
    {
        // The reference fold returns a new array, so the in-place edits below never touch the
        // caller's array.
        values = ReferenceConvention.StandardizeValue(unit, values);
        if (_isReferenceConvention)
        {
            return values;
        }

        float num = unit.ConvertFromReference((float)_originOffset);
        if (IsRotationSensInverted)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (values[i] - num) * -1f;
            }
        }
        else
        {
            for (int j = 0; j < values.Length; j++)
            {
                values[j] -= num;
            }
        }

        return StandardizeValue(unit, values);
    }

    /// <summary>
    /// Builds a composite format whose placeholders are the absolute number {0}, the sign character
    /// {1}, the unit symbol {2} and the convention abbreviation {3}. The sign appears for negative
    /// values, or for all values when ShowAlwaysSign is set, but never for zero. Because the value
    /// is folded first, it can only stay negative when the range offset is negative. Degrees get
    /// the symbol right after the number, other units a space first.
    /// </summary>
    internal string Format(Unit unit, float value, bool showUnit, bool showConvention, string floatPattern, string conventionAbbreviation)
    {
        if (!SystemUnitsProvider.UnitsGroups.Angle.Units.Contains(unit))
        {
            throw new ArgumentException("Invalid unit used for angle conversion.", "unit");
        }

        value = StandardizeValue(unit, value);
        // A non-empty float pattern is applied as the format string of the number placeholder.
        string text = (string.IsNullOrEmpty(floatPattern) ? "{0}" : ("{0:" + floatPattern + "}"));
        string obj = (unit.Equals(SystemUnitsProvider.Units.Degree) ? "{2}" : " {2}");
        // Example with the sign at the start and showUnit set: -45 degrees in a range starting at
        // -180 gives "{1}{0}{2}", printed as NegativeChar, 45, then the unit symbol.
        string arg = ((value < 0f || ShowAlwaysSign) && !value.Equals(0f)) ? (PutSignAtEnd ? (showUnit ? (text + obj + "{1}") : (text + "{1}")) : (showUnit ? ("{1}" + text + obj) : ("{1}" + text))) : (showUnit ? (text + obj) : text);
        if (showConvention)
        {
            arg += "{3}";
        }

        return string.Format(arg, Math.Abs(value), (value < 0f) ? NegativeChar : PositiveChar, unit.Symbol, conventionAbbreviation);
    }

    /// <summary>
    /// Lowercases the text, strips both sign characters, trims it and parses the rest with
    /// float.TryParse. The result is negated when the negative character sits at the end
    /// (PutSignAtEnd) or at the start. When SeparateScientificNumber splits the text, only the
    /// first part is stripped, and the second part is appended unchanged after "e". The parsed
    /// value is not folded into the range.
    /// </summary>
    internal bool TryParse(string value, out float result)
    {
        if (value == null)
        {
            result = 0f;
            return false;
        }

        string text = NegativeChar.ToString().ToLower();
        string text2 = PositiveChar.ToString().ToLower();
        string text3 = value.ToLower();
        if (float.TryParse(text3.SeparateScientificNumber(out var firstPart, out var secondPart) ? (firstPart.Replace(text2, "").Replace(text, "").Trim() + "e" + secondPart) : text3.Replace(text2, "").Replace(text, "").Trim(), out var result2))
        {
            bool flag = (PutSignAtEnd && text3.EndsWith(text)) || (!PutSignAtEnd && text3.StartsWith(text));
            result = (flag ? (result2 * -1f) : result2);
            return true;
        }

        result = 0f;
        return false;
    }

    /// <summary>
    /// Uses {1} for the sign, {4} for the number slot, {2} for the unit symbol and, when a
    /// convention is given, {3}. The callers turn {4} into a literal "{0}", so with the sign at the
    /// start and a unit shown, the result is the sign character, {0}, then the symbol. Unlike
    /// Format, the sign is always written.
    /// </summary>
    private string GetCommonPattern(Unit targetUnit, bool showUnit, string convention)
    {
        string text = (targetUnit.Equals(SystemUnitsProvider.Units.Degree) ? "{2}" : " {2}");
        string text2 = (PutSignAtEnd ? (showUnit ? ("{4}" + text + "{1}") : "{4}") : (showUnit ? ("{1}{4}" + text) : "{1}{4}"));
        if (!string.IsNullOrEmpty(convention))
        {
            text2 += "{3}";
        }

        return text2;
    }
}
