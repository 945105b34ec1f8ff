/*
 * Whether live data keeps only the latest values or all values. There is no zero member.
 */
namespace ch.AlraBex.Lantaria
{
    public enum LiveDataMode
    {
        OnlyLastValues = 1,
        AllValues = 2
    }
}
