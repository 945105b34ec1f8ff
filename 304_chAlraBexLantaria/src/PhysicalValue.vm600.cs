namespace ch.AlraBex.Lantaria;

public partial class PhysicalValue
{
    public PhysicalValue(float value, Unit unit, bool useNiceValue, bool mustBeTracked = true)
        : this(useNiceValue ? value.RoundSignificantDigits() : value, unit, mustBeTracked)
    {
    }

    public PhysicalValue(double value, Unit unit, bool isMin)
        : this((float)value, unit)
    {
    }
}
