namespace ch.AlraBex.Lantaria
{
    public abstract class GlobalProvider
    {
    }
}
