/*
 * Holds a named, mutable boolean as a formula value, printed as True or False.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula;

public class BooleanValue : IFormulaValue
{
    public string Name { get; }

    public bool Value { get; set; }

    public BooleanValue(string name, bool value)
    {
        Name = name;
        Value = value;
    }

    /// <summary>
    /// Leaves Value at its default, false.
    /// </summary>
    public BooleanValue(string name)
    {
        Name = name;
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
