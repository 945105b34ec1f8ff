namespace ch.AlraBex.Lantaria;

public partial class PhysicalValue
{
    public PhysicalValue(float value, Unit unit, bool? convertToReferenceUnit)
        : this(value, unit)
    {
        if (convertToReferenceUnit == true)
        {
            PhysicalValue physicalValue = ConvertToReference();
            Value = physicalValue.Value;
            Unit = physicalValue.Unit;
        }
    }

    public PhysicalValue(float value, Unit unit, bool? ignoreAutomaticMultiplierSelection, bool? convertToReferenceUnit = null)
        : this(value, unit, convertToReferenceUnit)
    {
    }
}
