namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface ICopyableTarget<T>
    {
    }
}
