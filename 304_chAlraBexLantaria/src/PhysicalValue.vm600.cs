namespace ch.AlraBex.Lantaria;

public partial class PhysicalValue
{
    public PhysicalValue(float value, Unit unit, bool? useNiceValue = null, bool? useExplicitRounding = null, bool? appliesSystemRounding = null, bool? isMin = null)
        : this(value, unit)
    {
        if (useNiceValue == true || useExplicitRounding == true || appliesSystemRounding == true)
        {
            Value = Value.RoundSignificantDigits();
        }
    }
}
