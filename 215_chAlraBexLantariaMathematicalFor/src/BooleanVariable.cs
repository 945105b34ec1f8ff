/*
 * A named formula variable holding a settable boolean that starts false until assigned.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula;

public class BooleanVariable : IFormulaVariable
{
    public string Name { get; }

    public bool Value { get; set; }

    public BooleanVariable(string name)
    {
        Name = name;
    }
}
