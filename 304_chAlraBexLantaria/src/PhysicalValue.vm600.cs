namespace ch.AlraBex.Lantaria;

public partial class PhysicalValue
{
    public static PhysicalValue? GetMaxAbs(PhysicalValue? value1, PhysicalValue? value2)
    {
        return GetMaxAbs(value1, value2, false);
    }
}
